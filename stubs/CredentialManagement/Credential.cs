// Stand-in for the CredentialManagement library, a wrapper over the Windows credential store.
// Entries are kept per target in the current user's registry under a key of its own.
using Microsoft.Win32;

namespace CredentialManagement
{
    public enum CredentialType { Generic = 1, DomainPassword = 2 }

    public enum PersistanceType { Session = 1, LocalComputer = 2, Enterprise = 3 }

    public class Credential
    {
        private const string STORE_KEY = @"Software\CredentialStore\";

        public string Target { get; set; }
        public CredentialType Type { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Description { get; set; }
        public PersistanceType PersistanceType { get; set; }

        private string KeyName
        {
            get { return STORE_KEY + Type + @"\" + Target.Replace('\\', '_'); }
        }

        public bool Load()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
            {
                if (key == null) return false;
                Username = (string)key.GetValue("Username");
                Password = (string)key.GetValue("Password");
                Description = (string)key.GetValue("Description");
                PersistanceType = (PersistanceType)(int)key.GetValue("PersistanceType", (int)PersistanceType.Session);
                return true;
            }
        }

        /// <summary>
        /// Always returns true here, while the library's Save returns whether the Windows
        /// credential store accepted the write.
        /// </summary>
        public bool Save()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                key.SetValue("Username", Username ?? string.Empty);
                key.SetValue("Password", Password ?? string.Empty);
                key.SetValue("Description", Description ?? string.Empty);
                key.SetValue("PersistanceType", (int)PersistanceType, RegistryValueKind.DWord);
            }
            return true;
        }

        /// <summary>
        /// Returns true even when no entry exists, while the library reports the result of the
        /// store's delete call.
        /// </summary>
        public bool Delete()
        {
            Registry.CurrentUser.DeleteSubKeyTree(KeyName, false);
            return true;
        }
    }
}
