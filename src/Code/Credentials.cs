/*
 * Stores one user name and password per target in the Windows Credential Manager through the
 * CredentialManagement library, as a generic entry whose name is the prefix plus the caller's
 * target. The constructor loads any stored entry and decrypts its password with
 * DWCrypto.AESEncrypt and the constant key. save encrypts the new password with that key and
 * writes it back, and remove deletes an entry. Only the encrypted password goes to the store; the
 * plain one is held in memory.
 */
using System;
using System.Security.Principal;

namespace DorlaDex.Code
{
    public class Credentials
    {
        /// <summary>
        /// Prepended in both the constructor and remove, so the entries of this class sit under one
        /// shared name prefix.
        /// </summary>
        private const string TARGET_PREFIX = "Doorway:RDC:";
        private const string _key = "REPLACE_WITH_ENCRYPTION_KEY";

        private string _target = string.Empty;
        private string _userName = string.Empty;
        private string _password = string.Empty;
        private string _encryptedPwd = string.Empty;

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public Credentials(string target)
        {
            _target = TARGET_PREFIX + target;
            CredentialManagement.Credential c = new CredentialManagement.Credential();
            c.Target = _target;
            c.Type = CredentialManagement.CredentialType.Generic;
            c.Load();

            // A null, empty or whitespace-only stored user name counts as no entry: the fields
            // then stay empty and no decryption is tried.
            if (!string.IsNullOrEmpty(c.Username?.Trim()))
            {
                _userName = c.Username;
                _encryptedPwd = c.Password;

                //descrypt password
                DWCrypto.AESEncrypt enc = new DWCrypto.AESEncrypt();

                _password = enc.Decrypt(_key, _encryptedPwd);
            }
        }

        public void save(string user, string pwd)
        {            
            _userName = user;
            _password = pwd;

            //Encrypt the password
            //encrypt password
            DWCrypto.AESEncrypt enc = new DWCrypto.AESEncrypt();
            _encryptedPwd = enc.Encrypt(_key, _password);

            CredentialManagement.Credential c = new CredentialManagement.Credential();
            c.Target = _target;
            c.Type = CredentialManagement.CredentialType.Generic;
            // Every field is set after the load, so the saved entry carries these values whatever
            // was loaded.
            c.Load();
            c.Description = "Northwind RDC Cliend Credentials";
            c.Type = CredentialManagement.CredentialType.Generic;
            c.PersistanceType = CredentialManagement.PersistanceType.LocalComputer;
            c.Username = _userName;
            c.Password = _encryptedPwd;
            c.Save();
        }

        public void remove(string target)
        {
            // This replaces the target set by the constructor, so a later save on this object
            // writes under the removed target's name.
            _target = TARGET_PREFIX + target;
            CredentialManagement.Credential c = new CredentialManagement.Credential();
            c.Target = _target;
            c.Type = CredentialManagement.CredentialType.Generic;
            c.Load();           
            c.Delete();
        }
    }
}
