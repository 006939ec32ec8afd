using System;

namespace WinRDP
{
    /// <summary>
    /// The disconnect reason codes (discReason) of the remote desktop control that
    /// AxMstscDisconnectReasonTexts names.
    /// </summary>
    enum AxMstscDisconnectReasonCodes
    {
        /// <summary>
        /// Values are the control's own discReason numbers and GetText casts the raw int to this
        /// enum, so renumbering a member changes which message a code gets.
        /// </summary>
        Remote_By_User = 2,
        By_Server = 3,
        DNS_Lookup_Failed = 260,
        Out_Of_Memory = 262,
        Connection_Timed_Out = 264,
        Socket_Connect_Failed = 516,
        /// <summary>
        /// Names ending in 2 or 3 are separate codes with the same meaning as the unnumbered name.
        /// Enum member names must be unique, and a second name on an existing value would give
        /// GetText a duplicate case label.
        /// </summary>
        Out_Of_Memory2 = 518,
        Host_Not_Found = 520,
        Winsock_Send_Failed = 772,
        Out_Of_Memory3 = 774,
        Invalid_IPAddr = 776,
        Socket_Recv_Failed = 1028,
        Invalid_Security_Data = 1030,
        Internal_Error = 1032,
        Invalid_Encryption = 1286,
        DNS_Lookup_Failed2 = 1288,
        Get_Host_By_Name_Failed = 1540,
        Invalid_Server_Security_Info = 1542,
        Timer_Error = 1544,
        Timeout_Occurred = 1796,
        Server_Certificate_Unpack_Err = 1798,
        Invalid_IP = 2052,
        SSL_Err_Logon_Failure = 2055,
        Licensing_Failed = 2056,
        At_Client_Winsock_FD_Close = 2308,
        Internal_Security_Error = 2310,
        Licensing_Timeout = 2312,
        Internal_Security_Error2 = 2566,
        SSL_Err_No_Such_User = 2567,
        Encryption_Error = 2822,
        SSL_Err_Account_Disabled = 2823,
        Decryption_Error = 3078,
        SSL_Err_Account_Restriction = 3079,
        Client_Decompression_Error = 3080,
        SSL_Err_Account_Locked_Out = 3335,
        SSL_Err_Account_Expired = 3591,
        SSL_Err_Password_Expired = 3847,
        SSL_Err_Password_Must_Change = 4615,
        SSL_Err_Delegation_Policy = 5639,
        SSL_Err_Policy_NTLM_Only = 5895,
        SSL_Err_No_Authenticating_Authority = 6151,
        SSL_Err_Cert_Expired = 6919,
        SSL_Err_Smartcard_Wrong_Pin = 7175,
        SSL_Err_Fresh_Cred_Required_By_Server = 8455,
        SSL_Err_Smartcard_Card_Blocked = 8711
    }
}
