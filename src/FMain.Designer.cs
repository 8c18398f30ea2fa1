namespace DorlaDex {
    using System;
    using System.Runtime.InteropServices;

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    internal struct WKS_AUTH_CREDENTIAL
    {
        public int WksAuthBlobSize;
        public IntPtr WksAuthBlob;
    }

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    internal struct WKS_ALLOWED_CREDENTIALS
    {
        public string PublisherCertificateThumbprint;
        public int NumAllowedCredentials;
        public IntPtr AllowedCredentials;
        public int Flags;
    }

    [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
    internal struct WKS_ALLOWED_CREDENTIALS1
    {
        public int NumAllowedCredentials;
        public IntPtr AllowedCredentials;
        public int Flags;
    }
}
