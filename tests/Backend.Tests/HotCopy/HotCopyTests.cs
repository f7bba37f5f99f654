using System;
using System.IO;
using HotCopy_Shell;
using Xunit;

namespace Backend.Tests.HotCopy
{
    public class BuildCommandTests
    {
        private static myProgram WithFiles(params string[] files)
        {
            myProgram program = new myProgram();
            program.MultipleDatabaseFiles = new string[10];
            files.CopyTo(program.MultipleDatabaseFiles, 0);
            return program;
        }

        [Theory]
        [InlineData("dbhost", "TCP/IP", "full", true, "sysdba", "secret", "nightly", "admin@example.com",
            "source=\"C:\\db\\shop.fdb\" destination=\"D:\\backup\" servername=dbhost nettype=tcp cc=yes email=admin@example.com description=\"nightly\" user=sysdba password=secret dbtest=full")]
        [InlineData("", "NetBIOS", "none", false, "", "", "", "",
            "source=\"C:\\db\\shop.fdb\" destination=\"D:\\backup\"")]
        public void OneSourceWritesTheOptionsThatAreSet(string server, string nettype, string dbtest, bool cc,
            string user, string password, string description, string email, string expected)
        {
            string command = WithFiles().BuildCommand(@"C:\db\shop.fdb", @"D:\backup", server, nettype, dbtest, cc, false,
                user, password, description, email);

            Assert.Equal(expected, command);
        }

        [Fact]
        public void SeveralSourcesAndOsAuthenticationLeaveUserAndPasswordOut()
        {
            string command = WithFiles("a.fdb", "b.fdb", "", "c.fdb").BuildCommand("ignored.fdb", "bk", "srv", "NetBIOS", "none", false, true,
                "sysdba", "secret", "", "");

            Assert.Equal("source=\"a.fdb\" \"b.fdb\" \"c.fdb\" destination=\"bk\" servername=srv nettype=netb osauthentication=yes", command);
        }
    }

    public class LoadLastRunTests : IDisposable
    {
        // The file myProgram.LoadLastRun reads, built the way it builds it.
        private readonly string logPath = Environment.CurrentDirectory + "\\HSC.log";

        public void Dispose()
        {
            File.Delete(logPath);
        }

        private static string Encrypt(string password, string folder)
        {
            return Fuzzy.Encrypt(password, folder, Environment.MachineName, "SHA1", 2, "@1B2c3D4e5F6g7H8", 256);
        }

        private static myProgram NewProgram()
        {
            myProgram program = new myProgram();
            program.MultipleDatabaseFiles = new string[10];
            return program;
        }

        [Fact]
        public void LastLineFillsTheFieldsAndDecryptsThePassword()
        {
            File.WriteAllLines(logPath, new[]
            {
                "1/1/2026 10:00;old.fdb;old;;TCP/IP;none;False;True;;unsaved;;",
                "2/1/2026 11:00;a.fdb+b.fdb;bk;srv;NetBIOS;full;True;False;sysdba;" + Encrypt("s3cret", Environment.CurrentDirectory) + ";nightly;admin@example.com",
            });
            myProgram program = NewProgram();

            Assert.Equal("", program.LoadLastRun());

            Assert.Equal("a.fdb+b.fdb", program.Source);
            Assert.Equal(new[] { "a.fdb", "b.fdb", null }, new[] { program.MultipleDatabaseFiles[0], program.MultipleDatabaseFiles[1], program.MultipleDatabaseFiles[2] });
            Assert.Equal(new object[] { "bk", "srv", "NetBIOS", "full", true, false, "sysdba", "s3cret", "nightly", "admin@example.com" },
                new object[] { program.Destination, program.Servername, program.Nettype, program.Dbtest, program.Consistencycheck,
                    program.OSAuthentication, program.UserID, program.Password, program.Description, program.Email });
        }

        [Fact]
        public void PasswordSavedUnderAnotherFolderIsReportedAndLeftEmpty()
        {
            File.WriteAllText(logPath, "2/1/2026 11:00;a.fdb;bk;;TCP/IP;none;False;False;sysdba;" + Encrypt("s3cret", "/elsewhere") + ";;\n");
            myProgram program = NewProgram();

            Assert.Equal("Unable to read password!", program.LoadLastRun());
            Assert.Equal("", program.Password);
            Assert.Equal("sysdba", program.UserID);
        }

        [Fact]
        public void MissingLogIsReportedAndDefaultsAreSet()
        {
            File.Delete(logPath);
            myProgram program = NewProgram();

            Assert.Equal("Unable to load log-file", program.LoadLastRun());
            Assert.Equal("", program.Source);
            Assert.Equal("none", program.Dbtest);
            Assert.Equal("TCP/IP", program.Nettype);
        }
    }
}
