/*
 * Holds a name, a Version, a 16-bit client ID and a private key string, all settable after
 * construction. ToString passes only the name and version to a format string from ZF.A, so the ID
 * and key are not part of its output.
 */
using System;

namespace A
{
    public sealed class BD
    {
        private string name;

        private Version version;

        /// <summary>
        /// Stored as ushort, so only values 0 to 65535 fit.
        /// </summary>
        private ushort clientId;

        private string privateKey;

        public BD(string name, Version version, ushort clientId, string privateKey)
        {
            this.name = name;
            this.version = version;
            this.clientId = clientId;
            this.privateKey = privateKey;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public Version Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        public ushort ClientID
        {
            get
            {
                return clientId;
            }
            set
            {
                clientId = value;
            }
        }

        public string PrivateKey
        {
            get
            {
                return privateKey;
            }
            set
            {
                privateKey = value;
            }
        }

        public override string ToString()
        {
            // Name and Version are the only arguments, at positions 0 and 1.
            return string.Format(ZF.A(8959), Name, Version);
        }
    }
}
