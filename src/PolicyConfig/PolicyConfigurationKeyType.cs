using System.Collections.Generic;

namespace IXVEVO.SCCM.PolicyManagement.PolicyConfig
{
    /// <summary>
    /// Proxy List Page
    /// | :prefix
    ///    PL+ |: Proxy list
    ///    DW+ |: Device Wizard
    ///    RS+ |: Restore Factory Default
    /// |Password
    ///    Admin Password
    ///    下列是SCSMv2.1特有的字段
    ///    Admin Minimum Password Length
    ///    Unified Password
    ///    Admin Password Complexity
    ///    Admin Account Lockout
    ///    Admin Lockout Duration
    ///    Admin Maximum Attempts
    ///    Admin Reset Attempts
    /// |SNMP: Simple Network Management Protocol
    ///    Security Setting:SNMPv1
    ///    读/写社区名称get|set community name
    ///    默认社区名称
    ///    Security Setting:SNMPv3
    ///    用户名
    ///    Authentication Password: Min Password Length
    ///    Password Complexity
    ///    Authentication Pass Phrase      
    ///    Privacy Pass Phrase     
    ///    Encryption Algorithms
    ///      
    ///    下列是SCSMv2.1特有的字段
    ///    Account Lockout
    ///    Maximum Attempts
    ///    Reset Attempts
    ///    Lockout Duration
    /// |File System Password
    /// |Service Password
    /// |pjl Password
    /// |File System Access
    ///    EWS
    ///    WebScan
    ///    PML
    ///    NFS
    ///    PS
    ///    PJL
    /// |protocol配置
    ///    9100 Port Configuration
    ///    FTP
    ///    AppleTalk
    ///    IPX/SPX
    ///    Https Redirect
    ///    telnet
    ///    RFU Upgrade Capability
    ///    FTP Firmware Update Capability
    /// </summary>
    public enum PolicyConfigurationKeyType
    {
        //Password Configt
        PLAdminMinPasswordLength,
        /// <summary>
        /// Members carry no explicit values, so their numbers follow the declared order.
        /// </summary>
        PLUnifiedPassword,
        PLAdminPasswordComplexity,
        PLAdminAccountLockout,
        PLAdminLockoutDuration,
        PLAdminMaximumAttempts,
        PLAdminResetAttempts,
        //SNMP Configt
        PLSnmpV1,
        PLGetCommunityName,
        PLSetCommunityName,
        PLDefaultCommunityName,
        PLSnmpV3,
        PLSnmpV3UserName,
        PLSnmpV3MinPasswordLength,
        PLSnmpV3PasswordComplexity,
        PLSnmpV3AuthPassphrase,
        PLSnmpV3PrivacyPassphrase,
        PLSnmpV3EncryptionAlgorithms,
        PLSnmpV3AccountLockout,
        PLSnmpV3MaximumAttempts,
        PLSnmpV3ResetAttempts,
        PLSnmpV3LockoutDuration,
        /// <summary>
        /// File system, PJL password and protocol access keys follow; inserting a key shifts the
        /// numbers of every key after it.
        /// </summary>
        PLFileSystemPassword,
        PLPjlPassword,
        PLPmlFileSystemAccess,
        PLNfsFileSystemAccess,
        PLPsFileSystemAccess,
        PLPjlFileSystemAccess,
        //Protocol 协议相关的配置
        PL9100,
        PLFtp,
        PLAppletalk,
        PLIpx,
        PLHttpsRedirect,
        PLTelnet,
        PLRfuUpgrade,
        PLFtpFirmwareUpdate,
    }
}
