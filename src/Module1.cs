/*
 * Declares native functions of the MatrixAPI library as static extern methods called through
 * platform invoke. Each call passes its arguments to the native code and returns the native result
 * unchanged. The short and int sizes declared for parameters and returns must match the native
 * signatures, since a mismatch would truncate results or misread arguments.
 */
using System.Runtime.InteropServices;

namespace MxNet2DotNet
{
    /// <summary>
    /// Entry points of the native MatrixAPI library (the USB dongle and the MatrixNet licence server),
    /// each declared in the form that API calls it.
    /// </summary>
    internal static class Module1
    {
        /// <summary>
        /// The name has no extension, so the runtime adds the platform's own prefix and suffix when
        /// it searches for the file. The library is loaded only on the first call, so a missing
        /// library surfaces there as DllNotFoundException.
        /// </summary>
        private const string Library = "MatrixAPI";

        [DllImport(Library)]
        public static extern short rInit_MatrixAPI();

        [DllImport(Library)]
        public static extern short rRelease_MatrixAPI();

        [DllImport(Library)]
        public static extern short rDongle_Count(short fixedArgument);

        [DllImport(Library)]
        public static extern int rGetVersionAPI();

        [DllImport(Library)]
        public static extern int rGetVersionDRV_USB();

        [DllImport(Library)]
        public static extern short rDongle_MemSize(short dngNr, short fixedArgument);

        [DllImport(Library)]
        public static extern int rDongle_Model(short dngNr, short fixedArgument);

        [DllImport(Library)]
        public static extern int rDongle_Version(short dngNr, short fixedArgument);

        [DllImport(Library)]
        public static extern int rDongle_ReadSerNr(int UserCode, short dngNr, short fixedArgument);

        [DllImport(Library)]
        public static extern short rDongle_GetKeyFlag(int UserCode, short dngNr, short fixedArgument);

        [DllImport(Library)]
        public static extern short rDongle_GetDriverFlag(int UserCode, short dngNr, short fixedArgument);

        [DllImport(Library)]
        public static extern int rGetConfig_MatrixNet(short category);

        [DllImport(Library)]
        public static extern short rLogIn_MatrixNet(int UserCode, short appSlot, short dngNr);

        [DllImport(Library)]
        public static extern short rLogOut_MatrixNet(int UserCode, short appSlot, short dngNr);

        [DllImport(Library)]
        public static extern int MxNet_SetPort(int port);

        [DllImport(Library)]
        public static extern int MxNet_SetTimeOut(int timeout);

        /// <summary>
        /// Unlike LogIn and LogOut, this entry takes a fourth short after the same user code, slot
        /// and dongle order.
        /// </summary>
        [DllImport(Library)]
        public static extern int rDongle_GetLoginCount(int UserCode, short appSlot, short dngNr, short fixedArgument);

        [DllImport(Library)]
        public static extern short Reset_MatrixAPI();
    }
}
