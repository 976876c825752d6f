/*
 * Checks each API method against the fixed codes the native library returns when no dongle is
 * attached and no licence server answers. It also checks the refusals after Release and for ports
 * out of range. xUnit builds a new APITests for every test, so the constructor's Init runs before
 * each one and undoes a Release left by an earlier test.
 */
using Xunit;

namespace MxNet2DotNet.Tests
{
    /// <summary>
    /// One class, so one collection: the tests share the native library's state and run in turn,
    /// each starting from Init. The codes are those of the stand-in in stubs/MatrixAPI.c.
    /// </summary>
    public class APITests
    {
        /// <summary>
        /// These mirror the negative codes the native library returns and are compared directly
        /// with each call's result.
        /// </summary>
        private const int NotInitialised = -1;
        private const int NoSuchDongle = -2;
        private const int NoLicenceServer = -3;
        private const int PortOutOfRange = -4;
        private const int UserCode = 1234;

        private readonly API api = new API();

        public APITests()
        {
            api.Init();
        }

        [Fact]
        public void InitAndReleaseAnswerZero()
        {
            // This Init is the second call after the constructor's, so a repeated Init must still
            // answer 0.
            Assert.Equal(0, api.Init());
            Assert.Equal(0, api.Release());
        }

        [Fact]
        public void CountFindsNoDongle()
        {
            Assert.Equal(0, api.Count());
        }

        [Fact]
        public void VersionsAreTheStandInsOwn()
        {
            Assert.Equal(100, api.VersionAPI());
            Assert.Equal(200, api.VersionDRV_USB());
        }

        [Fact]
        public void DongleQueriesFindNoSuchDongle()
        {
            Assert.Equal(NoSuchDongle, api.MemSize(1));
            Assert.Equal(NoSuchDongle, api.Model(1));
            Assert.Equal(NoSuchDongle, api.Version(1));
        }

        [Fact]
        public void ReadSerNrFindsNoSuchDongle()
        {
            Assert.Equal(NoSuchDongle, api.ReadSerNr(UserCode, 1));
        }

        [Fact]
        public void KeyFlagIsLocalKeyNotFoundAndDriverFlagFindsNoSuchDongle()
        {
            // The two flag calls differ: GetKeyFlag answers 0 rather than an error for the same
            // absent dongle.
            Assert.Equal(0, api.GetKeyFlag(UserCode, 1));
            Assert.Equal(NoSuchDongle, api.GetDriverFlag(UserCode, 1));
        }

        [Fact]
        public void GetConfigIsRefusedWithoutLicenceServer()
        {
            Assert.Equal(NoLicenceServer, api.GetConfig(1));
        }

        [Fact]
        public void LogInAndLogOutAreRefusedWithoutLicenceServer()
        {
            Assert.Equal(NoLicenceServer, api.LogIn(UserCode, 1, 1));
            Assert.Equal(NoLicenceServer, api.LogOut(UserCode, 1, 1));
        }

        [Fact]
        public void GetLoginCountIsRefusedWithoutLicenceServer()
        {
            Assert.Equal(NoLicenceServer, api.GetLoginCount(UserCode, 1, 1));
        }

        [Fact]
        public void SetServerPortAndSetTimeOutAnswerZero()
        {
            Assert.Equal(0, api.SetServerPort(8080));
            Assert.Equal(0, api.SetTimeOut(300));
        }

        [Fact]
        public void ResetReachesTheNativeLibrary()
        {
            // There is no assertion: the test passes if the call returns without throwing, which
            // shows the library and its Reset entry point were found.
            api.Reset();
        }

        [Fact]
        public void CallsAfterReleaseAnswerNotInitialised()
        {
            api.Release();
            // After Release the not-initialised code takes precedence over the codes these calls
            // give otherwise, -2 for MemSize and -3 for LogIn.
            Assert.Equal(NotInitialised, api.Count());
            Assert.Equal(NotInitialised, api.MemSize(1));
            Assert.Equal(NotInitialised, api.LogIn(UserCode, 1, 1));
        }

        [Fact]
        public void PortOutsideRangeIsRefused()
        {
            // 1023 is one below 1024 and 65536 one above 65535, while 8080 is accepted in another
            // test.
            Assert.Equal(PortOutOfRange, api.SetServerPort(1023));
            Assert.Equal(PortOutOfRange, api.SetServerPort(65536));
        }
    }
}
