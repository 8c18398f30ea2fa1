namespace DorlaDex.Code.OS {
    /// <summary>
    /// Class to hold constants about the
    /// PasswordResult we supply to the
    /// PwdService
    /// </summary>
    public static class PasswordResult {
        /// <summary>
        /// This is what constitutes failure
        /// a password change
        /// </summary>
        public const string Failure = "FAILURE";
        /// <summary>
        /// This is what constitutes success
        /// during a password change
        /// </summary>
        public const string Success = "SUCCESS";
        /// <summary>
        /// This is what constitutes a pending state
        /// during a password change
        /// </summary>
        public const string Pending = "PENDING";
        /// <summary>
        /// This is what constitutes cancellation
        /// during a password change
        /// </summary>
        public const string Canceled = "CANCELED";
    }
}
