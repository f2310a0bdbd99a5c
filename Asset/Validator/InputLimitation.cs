namespace IXVEVO.SCCM.Asset.Validator
{
    /// <summary>
    /// Patterns that limit what the user may type.
    /// </summary>
    public static class InputLimitation
    {
        /// <summary>
        /// Matches any character outside printable ASCII.
        /// </summary>
        public const string NotAllowedCharactersRegx = @"[^\x20-\x7E]";

        /// <summary>
        /// Matches a text made of digits only.
        /// </summary>
        public const string NumberOnlyRegx = @"^[0-9]+$";

        /// <summary>
        /// Matches a text holding anything but a digit, so that input can be refused.
        /// </summary>
        public const string NumberOnlyAllow = @"[^0-9]";
    }
}
