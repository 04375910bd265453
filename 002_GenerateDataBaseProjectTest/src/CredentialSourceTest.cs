namespace GenerateDataBaseProjectTest
{
    using System.IO;
    using System.Windows.Forms;
    using GenerateDataBaseLibrary;
    using Microsoft.VisualStudio.TestTools.UnitTesting;

    [SqlCredential(CredentialMode.SqlSever, CredentialSource.ConfigFile)]
    public class ConfigFileCredentials : SqlCredentials { }

    [SqlCredential(CredentialMode.SqlSever, CredentialSource.ConfigFile, ConfigurationFilePath = "")]
    public class EmptyConfigFileCredentials : SqlCredentials { }

    [SqlCredential(CredentialMode.SqlSever, CredentialSource.WindowPrompt)]
    public class PromptCredentials : SqlCredentials { }

    [SqlCredential(CredentialMode.SqlSever, CredentialSource.StorageFile)]
    public class StorageFileCredentials : SqlCredentials { }

    /// <summary>
    /// Each SQL Server sign-in source, as a caller picks it with a SqlCredentialAttribute
    /// </summary>
    [TestClass]
    public class CredentialSourceTest
    {
        [TestMethod]
        public void ConfigFileSignsInWithTheConfiguredAccount()
        {
            string log = StandIn.LogOf(() =>
                Assert.IsTrue(new DataSetToDataBaseMapper(StandIn.Server, "Configured", new ConfigFileCredentials()).GenerateFrom(new DataSet1())));
            StringAssert.StartsWith(log, "LOGIN user appuser");
        }

        [TestMethod]
        public void WindowPromptSignsInWithWhatWasTyped()
        {
            string log = StandIn.LogOf(() => Assert.IsTrue(Prompted("secret").GenerateFrom(new DataSet1())));
            StringAssert.StartsWith(log, "LOGIN user appuser");
        }

        [TestMethod]
        public void WrongPasswordGivesFalse()
        {
            string log = StandIn.LogOf(() => Assert.IsFalse(Prompted("wrong").GenerateFrom(new DataSet1())));
            StringAssert.Contains(log, "LOGIN FAILED user appuser");
        }

        [TestMethod]
        public void StorageFileSignsInWithTheStoredAccount()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "appuser;secret");
            StandIn.WhenOpened<FileStorageForm>(form =>
            {
                form.Controls["txtFileStorage"].Text = path;
                form.Close();
            });
            string log = StandIn.LogOf(() =>
                Assert.IsTrue(new DataSetToDataBaseMapper(StandIn.Server, "Stored", new StorageFileCredentials()).GenerateFrom(new DataSet1())));
            StringAssert.StartsWith(log, "LOGIN user appuser");
            File.Delete(path);
        }

        [TestMethod]
        public void EmptyPathsRaiseSqlCredentialException()
        {
            Assert.ThrowsException<SqlCredentialException>(() =>
                new DataSetToDataBaseMapper(StandIn.Server, "Configured", new EmptyConfigFileCredentials()));
            StandIn.WhenOpened<FileStorageForm>(form => form.Close());
            Assert.ThrowsException<SqlCredentialException>(() =>
                new DataSetToDataBaseMapper(StandIn.Server, "Stored", new StorageFileCredentials()));
        }

        private static DataSetToDataBaseMapper Prompted(string password)
        {
            StandIn.WhenOpened<PromptForm>(form =>
            {
                form.Controls["txtUser"].Text = "appuser";
                form.Controls["txtPassword"].Text = password;
                ((Button)form.Controls["btnCredentials"]).PerformClick();
            });
            return new DataSetToDataBaseMapper(StandIn.Server, "Prompted", new PromptCredentials());
        }
    }
}
