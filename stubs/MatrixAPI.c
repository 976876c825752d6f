/*
 * Stand-in for the native MatrixAPI library: the USB licence dongle's driver and the MatrixNet
 * licence server are not on this machine. No dongle is plugged in and no licence server answers,
 * so every dongle query and every licence call is refused; it makes no key and passes no check.
 * It exports only the entry points that src/Module1.cs declares.
 */

#define MX_OK 0
#define MX_ERR_NOT_INITIALISED -1
#define MX_ERR_NO_SUCH_DONGLE -2
#define MX_ERR_NO_LICENCE_SERVER -3
#define MX_ERR_PORT_OUT_OF_RANGE -4

#define STAND_IN_VERSION_API 100
#define STAND_IN_VERSION_DRV_USB 200
#define DONGLES_PLUGGED_IN 0
#define KEY_FLAG_LOCAL_KEY_NOT_FOUND 0

static int initialised = 0;
static int server_port = 0;
static int timeout_seconds = 0;

/* Answers MX_ERR_NO_SUCH_DONGLE for a number outside 1 to the count of plugged dongles. */
static short dongle_check(short dngNr)
{
    if (!initialised)
    {
        return MX_ERR_NOT_INITIALISED;
    }
    return dngNr >= 1 && dngNr <= DONGLES_PLUGGED_IN ? MX_OK : MX_ERR_NO_SUCH_DONGLE;
}

/* No licence server answers, so every request to it is refused. */
static short licence_server_request(void)
{
    return initialised ? MX_ERR_NO_LICENCE_SERVER : MX_ERR_NOT_INITIALISED;
}

short rInit_MatrixAPI(void)
{
    initialised = 1;
    return MX_OK;
}

short rRelease_MatrixAPI(void)
{
    initialised = 0;
    return MX_OK;
}

short rDongle_Count(short fixedArgument)
{
    return initialised ? DONGLES_PLUGGED_IN : MX_ERR_NOT_INITIALISED;
}

int rGetVersionAPI(void)
{
    return initialised ? STAND_IN_VERSION_API : MX_ERR_NOT_INITIALISED;
}

int rGetVersionDRV_USB(void)
{
    return initialised ? STAND_IN_VERSION_DRV_USB : MX_ERR_NOT_INITIALISED;
}

short rDongle_MemSize(short dngNr, short fixedArgument)
{
    return dongle_check(dngNr);
}

int rDongle_Model(short dngNr, short fixedArgument)
{
    return dongle_check(dngNr);
}

int rDongle_Version(short dngNr, short fixedArgument)
{
    return dongle_check(dngNr);
}

int rDongle_ReadSerNr(int UserCode, short dngNr, short fixedArgument)
{
    return dongle_check(dngNr);
}

short rDongle_GetKeyFlag(int UserCode, short dngNr, short fixedArgument)
{
    return initialised ? KEY_FLAG_LOCAL_KEY_NOT_FOUND : MX_ERR_NOT_INITIALISED;
}

short rDongle_GetDriverFlag(int UserCode, short dngNr, short fixedArgument)
{
    return dongle_check(dngNr);
}

/* Resets the first dongle, so with none plugged in it answers MX_ERR_NO_SUCH_DONGLE. */
short Reset_MatrixAPI(void)
{
    return dongle_check(1);
}

int rGetConfig_MatrixNet(short category)
{
    return licence_server_request();
}

short rLogIn_MatrixNet(int UserCode, short appSlot, short dngNr)
{
    return licence_server_request();
}

short rLogOut_MatrixNet(int UserCode, short appSlot, short dngNr)
{
    return licence_server_request();
}

int rDongle_GetLoginCount(int UserCode, short appSlot, short dngNr, short fixedArgument)
{
    return licence_server_request();
}

int MxNet_SetPort(int port)
{
    if (!initialised)
    {
        return MX_ERR_NOT_INITIALISED;
    }
    if (port < 1024 || port > 65535)
    {
        return MX_ERR_PORT_OUT_OF_RANGE;
    }
    server_port = port;
    return MX_OK;
}

int MxNet_SetTimeOut(int timeout)
{
    if (!initialised)
    {
        return MX_ERR_NOT_INITIALISED;
    }
    timeout_seconds = timeout;
    return MX_OK;
}
