/*
 * Holds the lookup keys for printer policy settings, plus an empty view model class. Each group
 * view model, such as the remote firmware upgrade and HTTPS redirect groups, indexes its
 * configuration dictionary and the default-value loader with one of these keys. As a result, the
 * key strings must match the keys those dictionaries were built with. Every key's text equals its
 * field name except PLWebEncryptionSettings.
 */
using IXVEVO.Hpsm.Web.PolicyMgmt;
using IXVEVO.SCCM.Asset.ViewModel;
using IXVEVO.SCCM.HPSMInterface;
using IXVEVO.SCCM.HPSMInterface.ENUM;
using IXVEVO.SCCM.PolicyManagement.Converter;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Keys are static readonly fields rather than const, so they are read at run time and cannot
    /// appear in switch case labels or attribute arguments.
    /// </summary>
    public class PolicyConfigurationKeys
    {
        #region Printer Also

        /// <summary>
        /// The administrator password keys (length, complexity, lockout, attempts, reset) cover one
        /// setting each, and each group view model picks out the ones it edits.
        /// </summary>
        public static readonly string PLAdminMinPasswordLength = "PLAdminMinPasswordLength";

        /// <summary>
        /// The text is the same as the field name, like most keys here, so renaming the field alone
        /// does not change dictionary lookups.
        /// </summary>
        public static readonly string PLUnifiedPassword = "PLUnifiedPassword";
        
        public static readonly string PLAdminPasswordComplexity = "PLAdminPasswordComplexity";

        public static readonly string PLAdminAccountLockout = "PLAdminAccountLockout";

        public static readonly string PLAdminLockoutDuration = "PLAdminLockoutDuration";

        public static readonly string PLAdminMaximumAttempts = "PLAdminMaximumAttempts";

        public static readonly string PLAdminResetAttempts = "PLAdminResetAttempts";

        /// <summary>
        /// Keys from here through PLSnmpV3LockoutDuration split SNMP settings into v1 community
        /// names and v3 credential, passphrase, encryption and lockout entries.
        /// </summary>
        public static readonly string PLSnmpV1 = "PLSnmpV1";

        public static readonly string PLGetCommunityName = "PLGetCommunityName";

        public static readonly string PLSetCommunityName = "PLSetCommunityName";

        public static readonly string PLDefaultCommunityName = "PLDefaultCommunityName";

        public static readonly string PLSnmpV3 = "PLSnmpV3";

        public static readonly string PLSnmpV3Credentials = "PLSnmpV3Credentials";

        public static readonly string PLSnmpV3UserName = "PLSnmpV3UserName";

        public static readonly string PLSnmpV3MinPasswordLength = "PLSnmpV3MinPasswordLength";

        public static readonly string PLSnmpV3PasswordComplexity = "PLSnmpV3PasswordComplexity";

        public static readonly string PLSnmpV3AuthPassphrase = "PLSnmpV3AuthPassphrase";

        public static readonly string PLSnmpV3PrivacyPassphrase = "PLSnmpV3PrivacyPassphrase";

        public static readonly string PLSnmpV3EncryptionAlgorithms = "PLSnmpV3EncryptionAlgorithms";

        public static readonly string PLSnmpV3AccountLockout = "PLSnmpV3AccountLockout";

        public static readonly string PLSnmpV3MaximumAttempts = "PLSnmpV3MaximumAttempts";

        public static readonly string PLSnmpV3ResetAttempts = "PLSnmpV3ResetAttempts";

        public static readonly string PLSnmpV3LockoutDuration = "PLSnmpV3LockoutDuration";

        /// <summary>
        /// File system and PJL keys are separate entries, so each access path is looked up and
        /// edited independently.
        /// </summary>
        public static readonly string PLFileSystemPassword = "PLFileSystemPassword";

        public static readonly string PLPjlPassword = "PLPjlPassword";

        public static readonly string PLPjlDeviceAccessCommandsEnabled = "PLPjlDeviceAccessCommandsEnabled";

        public static readonly string PLPmlFileSystemAccess = "PLPmlFileSystemAccess";

        public static readonly string PLNfsFileSystemAccess = "PLNfsFileSystemAccess";

        public static readonly string PLPsFileSystemAccess = "PLPsFileSystemAccess";

        public static readonly string PLPjlFileSystemAccess = "PLPjlFileSystemAccess";

        public static readonly string PL9100 = "PL9100";

        public static readonly string PLFtp = "PLFtp";

        public static readonly string PLAppletalk = "PLAppletalk";

        public static readonly string PLIpx = "PLIpx";

        public static readonly string PLHttpsRedirect = "PLHttpsRedirect";

        public static readonly string PLTelnet = "PLTelnet";

        /// <summary>
        /// RemoteFirmwareUpgradeViewModel reads this key in its constructor and again when filling
        /// a missing value from the default loader.
        /// </summary>
        public static readonly string PLRfuUpgrade = "PLRfuUpgrade";

        public static readonly string PLFtpFirmwareUpdate = "PLFtpFirmwareUpdate";

        public static readonly string PLIntrusionDetectionPresence = "PLIntrusionDetectionPresence";

        public static readonly string PLRetainPrintJobs = "PLRetainPrintJobs";
        
        /// <summary>
        /// The text here is "PLEws", not the field name, so code or data that uses the literal
        /// "PLWebEncryptionSettings" as a key will not find this entry.
        /// </summary>
        public static readonly string PLWebEncryptionSettings = "PLEws";

        #endregion
    }

    /// <summary>
    /// The class has no state or behaviour beyond a parameterless constructor.
    /// </summary>
    public class PrinterSecurityManagerViewModel
    {
        public PrinterSecurityManagerViewModel() { }
    }
}
