/*
 * Checks how JVExceptionClass.VerifyReturnCode turns a return code into an exception. For each
 * JV-Link operation it must throw the class from that operation's own namespace. It must return
 * quietly for zero and positive values, and -3 from JVRead must stay FileDownloadingException.
 */
using JVExceptions;
using Xunit;
using MethodType = JVExceptions.JVExceptionClass.EnumerationMethodType;

namespace Tests
{
    public class JVExceptionsTests
    {
        [Fact]
        public void VerifyReturnCodeThrowsTheClassOfEachOperation()
        {
            Assert.Throws<JVExceptions.Exception.JVOpen.ServerMaintainingException>(() => JVExceptionClass.VerifyReturnCode(MethodType.JVOpen, -504));
            Assert.Throws<JVExceptions.Exception.JVOpen.DataNotFoundException>(() => JVExceptionClass.VerifyReturnCode(MethodType.JVOpen, -1));
            Assert.Throws<JVExceptions.Exception.JVRTOpen.CertificationErrorException>(() => JVExceptionClass.VerifyReturnCode(MethodType.JVRTOpen, -301));
            Assert.Throws<JVExceptions.Exception.JVRead.FileNotFoundException>(() => JVExceptionClass.VerifyReturnCode(MethodType.JVRead, -503));
            Assert.Throws<JVExceptions.Exception.JVStatus.DownloadFailedException>(() => JVExceptionClass.VerifyReturnCode(MethodType.JVStatus, -502));
            // Code -503 gives JVRead.FileNotFoundException above but
            // JVFileDelete.FileNotFoundException here, so the operation passed in, spelled
            // JVFiledelete in the enumeration, picks the class.
            Assert.Throws<JVExceptions.Exception.JVFileDelete.FileNotFoundException>(() => JVExceptionClass.VerifyReturnCode(MethodType.JVFiledelete, -503));
            Assert.Throws<JVExceptions.Exception.JVInit.SIDInvalidException>(() => JVExceptionClass.VerifyReturnCode(MethodType.JVInit, -103));
        }

        [Fact]
        public void VerifyReturnCodePassesSuccessAndCounts()
        {
            // No assertion is needed: each call passes if it returns without throwing, as zero and
            // positive counts do.
            JVExceptionClass.VerifyReturnCode(MethodType.JVOpen, 0);
            JVExceptionClass.VerifyReturnCode(MethodType.JVRead, 120);
            JVExceptionClass.VerifyReturnCode(MethodType.JVStatus, 3);
        }

        [Fact]
        public void JVReadDownloadingCodeIsTheTypeTheDownloadLoopsWaitOn()
        {
            // Assert.Throws demands this exact type, so even a subclass of
            // FileDownloadingException would fail here.
            Assert.Throws<JVExceptions.Exception.JVRead.FileDownloadingException>(() => JVExceptionClass.VerifyReturnCode(MethodType.JVRead, -3));
        }
    }
}
