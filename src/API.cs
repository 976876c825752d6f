using System;
using System.Runtime.InteropServices;

namespace MxNet2DotNet
{
    /// <summary>
    /// Thin wrapper: each method forwards its arguments to Module1 and returns the native result
    /// unchanged, adding no validation, no exceptions and no state of its own.
    /// </summary>
    public class API
    {
        /// <summary>
        /// Initialization of MatrixAPI
        /// </summary>
        /// <returns>MatrixAPI Error Code</returns>
        public short Init()
        {
            var result = Module1.rInit_MatrixAPI();
            // Keeps this instance reachable until the native call has returned, so it cannot be
            // collected while the call is still running.
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Release of MatrixAPI
        /// </summary>
        /// <returns>MatrixAPI Error Code</returns>
        public short Release()
        {
            var result = Module1.rRelease_MatrixAPI();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns the number of dongles installed on the local PC
        /// </summary>
        /// <returns> Number of dongles.</returns>
        public short Count()
        {
            // The trailing 85 is the same fixed argument passed to every per-dongle call in this
            // class; change it everywhere together or the calls will disagree.
            var result = Module1.rDongle_Count(85);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns the API version number
        /// </summary>
        /// <returns>API version as integer</returns>
        public int VersionAPI()
        {
            var result = Module1.rGetVersionAPI();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        ///  Returns the version number of the used USB driver
        /// </summary>
        /// <returns>DRV_USB version as integer</returns>
        public int VersionDRV_USB()
        {
            var result = Module1.rGetVersionDRV_USB();
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        ///  Memory size of addressed dongle
        /// </summary>
        /// <param name="dngNr">dongle number</param>
        public short MemSize(short dngNr)
        {
            // dngNr goes through unchecked; this wrapper does not guard against negative values or
            // numbers beyond Count().
            var result = Module1.rDongle_MemSize(dngNr, 85);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns the model code of the addressed dongle
        /// </summary>
        /// <param name="dngNr">dongle number</param>
        public int Model(short dngNr)
        {
            var result = Module1.rDongle_Model(dngNr, 85);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns the version number of the addressed dongle
        /// </summary>
        /// <param name="dngNr">dongle number</param>
        public int Version(short dngNr)
        {
            var result = Module1.rDongle_Version(dngNr, 85);
            GC.KeepAlive(this);
            return result;
        }

        /// Returns Serial Number of the Dongle
        public int ReadSerNr(int UserCode, int dngNr)
        {
            // The int dongle number is narrowed to short without a check, so out-of-range values
            // wrap instead of failing, e.g. 65536 becomes 0 and 32768 becomes -32768.
            var result = Module1.rDongle_ReadSerNr(UserCode, (short)dngNr, 85);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns the status of the Security Byte
        /// </summary>
        /// <param name="UserCode">UserCode</param>
        /// <param name="dngNr">Dongle to check. There can be up to 256 dongles in one 
        /// installation, use this number to identify a dongle. In one PC there will usually 
        /// be just one dongle or even zero.  See also function Count().</param>
        /// <returns>
        ///0 : Local key is not found
        ///1 : Norm key
        ///2 : Net Key
        ///3 : Extern Key
        /// </returns>
        public short GetKeyFlag(int UserCode, short dngNr)
        {
            // The result is passed through without mapping, so callers compare against the raw
            // codes 0 to 3 listed above.
            var result = Module1.rDongle_GetKeyFlag(UserCode, dngNr, 85);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns the status of the driver in case of a dongle failure/ problem
        /// </summary>
        /// <param name="UserCode">UserCode</param>
        /// <param name="dngNr">Dongle to check. There can be up to 256 dongles in one 
        /// installation, use this number to identify a dongle. In one PC there will usually 
        /// be just one dongle or even zero.  See also function Count().</param>
        public short GetDriverFlag(int UserCode, short dngNr)
        {
            var result = Module1.rDongle_GetDriverFlag(UserCode, dngNr, 85);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Returns the configuration code of a category
        /// </summary>
        /// <param name="category">
        /// 0 : Minutes the dongle is locked
        /// 1 : Version number of the configuration
        /// 2 : Slot of a lock certificate
        /// 3 : Value of the actual time in minutes.
        /// </param>
        public int GetConfig(short category)
        {
            // Unlike the dongle queries, this call takes no dongle number and no fixed trailing
            // argument; only the category is sent.
            var result = Module1.rGetConfig_MatrixNet(category);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        ///  Creates a reservation
        /// </summary>
        /// <param name="UserCode">UserCode</param>
        /// <param name="appSlot">application slot you want to use</param>
        /// <param name="dngNr">dongle number</param>
        /// <returns>MatrixAPI Error Code</returns>
        public short LogIn(int UserCode, short appSlot, short dngNr)
        {
            // A successful LogIn holds a reservation on appSlot; pair it with LogOut using the
            // same UserCode, appSlot and dngNr so the licence is handed back.
            var result = Module1.rLogIn_MatrixNet(UserCode, appSlot, dngNr);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Gives a license back for another user
        /// </summary>
        /// <param name="UserCode">UserCode</param>
        /// <param name="appSlot">application slot you want to use</param>
        /// <param name="dngNr">dongle number</param>
        /// <returns>MatrixAPI Error Code</returns>
        public short LogOut(int UserCode, short appSlot, short dngNr)
        {
            // Must match the arguments of the earlier LogIn, otherwise a different reservation is
            // addressed.
            var result = Module1.rLogOut_MatrixNet(UserCode, appSlot, dngNr);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        ///Sets the server port
        /// </summary>
        /// <param name="port">server port is set between 1024 and 65535</param>
        /// <returns>MatrixAPI Error Code</returns>
        public int SetServerPort(int port)
        {
            // No range check here; a port outside 1024 to 65535 reaches the native call exactly as
            // given.
            var result = Module1.MxNet_SetPort(port);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Set the HTTP timeout before NET will release the login automatically in seconds
        /// </summary>
        /// <param name="timeout">timeout value in seconds</param>
        /// <returns> MatrixAPI Error Code</returns>
        public int SetTimeOut(int timeout)
        {
            // The timeout is in seconds and is passed through unscaled, e.g. 300 means five
            // minutes.
            var result = Module1.MxNet_SetTimeOut(timeout);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// This function does return the number of logged in users on a specific slot
        /// </summary>
        /// <param name="UserCode">UserCode</param>
        /// <param name="appSlot">application slot you want to use</param>
        /// <param name="dNr">dongle number</param>
        /// <returns>MatrixAPI Error Code</returns>
        public int GetLoginCount(int UserCode, short appSlot, short dNr)
        {
            // The slot and dongle number are sent together with the same fixed trailing argument
            // used by the other dongle queries.
            var result = Module1.rDongle_GetLoginCount(UserCode, appSlot, dNr, 85);
            GC.KeepAlive(this);
            return result;
        }

        /// <summary>
        /// Does a reset of the dongle
        /// </summary>
        public void Reset()
        {
            // The native result is discarded, so a failed reset cannot be detected by the caller,
            // and no GC.KeepAlive follows the call as it does elsewhere.
            Module1.Reset_MatrixAPI();
        }
    }
}
