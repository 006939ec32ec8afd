/*
 * Maps a numeric disconnect reason to a message text paired with Width and Height values. GetText
 * casts the int to AxMstscDisconnectReasonCodes and switches on it. Two codes get their own
 * single-line messages, and a long list of other codes all share one multi-line checklist. Every
 * other value falls to a short "Unknown error". Each call builds a new
 * AxMstscDisconnectReasonTextRes, so a caller can change the one it gets without touching later
 * results.
 */
using System;

namespace WinRDP
{
    static class AxMstscDisconnectReasonTexts
    {
        /// <summary>
        /// Any int is accepted: the cast below never throws, and a value with no matching case,
        /// whether named in the enum or not, takes the default branch.
        /// </summary>
        public static AxMstscDisconnectReasonTextRes GetText(int discReason)
        {
            AxMstscDisconnectReasonCodes code = (AxMstscDisconnectReasonCodes)discReason;

            switch (code)
            {
                // The two single-line messages differ in length, so the longer one here gets Width
                // 510 and the shorter one below gets 350, both with Height 110.
                case AxMstscDisconnectReasonCodes.Remote_By_User:
                    return new AxMstscDisconnectReasonTextRes()
                    {
                        Text = "You were disconnected because another user connected using the same account.",
                        Width = 510,
                        Height = 110
                    };
                case AxMstscDisconnectReasonCodes.By_Server:
                    return new AxMstscDisconnectReasonTextRes()
                    {
                        Text = "You were disconnected by the destination machine.",
                        Width = 350,
                        Height = 110
                    };
                // All of these labels fall through to one shared result, so adding a code to this
                // group gives it the checklist text and the 320 by 190 size.
                case AxMstscDisconnectReasonCodes.DNS_Lookup_Failed:
                case AxMstscDisconnectReasonCodes.Out_Of_Memory:
                case AxMstscDisconnectReasonCodes.Connection_Timed_Out:
                case AxMstscDisconnectReasonCodes.Socket_Connect_Failed:
                case AxMstscDisconnectReasonCodes.Out_Of_Memory2:
                case AxMstscDisconnectReasonCodes.Host_Not_Found:
                case AxMstscDisconnectReasonCodes.Winsock_Send_Failed:
                case AxMstscDisconnectReasonCodes.Out_Of_Memory3:
                case AxMstscDisconnectReasonCodes.Invalid_IPAddr:
                case AxMstscDisconnectReasonCodes.Socket_Recv_Failed:
                case AxMstscDisconnectReasonCodes.Invalid_Security_Data:
                case AxMstscDisconnectReasonCodes.Internal_Error:
                case AxMstscDisconnectReasonCodes.Invalid_Encryption:
                case AxMstscDisconnectReasonCodes.DNS_Lookup_Failed2:
                case AxMstscDisconnectReasonCodes.Get_Host_By_Name_Failed:
                case AxMstscDisconnectReasonCodes.Invalid_Server_Security_Info:
                case AxMstscDisconnectReasonCodes.Timer_Error:
                case AxMstscDisconnectReasonCodes.Timeout_Occurred:
                case AxMstscDisconnectReasonCodes.Server_Certificate_Unpack_Err:
                case AxMstscDisconnectReasonCodes.Invalid_IP:
                case AxMstscDisconnectReasonCodes.SSL_Err_Logon_Failure:
                case AxMstscDisconnectReasonCodes.Licensing_Failed:
                case AxMstscDisconnectReasonCodes.At_Client_Winsock_FD_Close:
                case AxMstscDisconnectReasonCodes.Internal_Security_Error:
                case AxMstscDisconnectReasonCodes.Licensing_Timeout:
                case AxMstscDisconnectReasonCodes.Internal_Security_Error2:
                case AxMstscDisconnectReasonCodes.Encryption_Error:
                case AxMstscDisconnectReasonCodes.Decryption_Error:
                case AxMstscDisconnectReasonCodes.Client_Decompression_Error:
                case AxMstscDisconnectReasonCodes.SSL_Err_No_Such_User:
                case AxMstscDisconnectReasonCodes.SSL_Err_Account_Disabled:
                case AxMstscDisconnectReasonCodes.SSL_Err_Account_Restriction:
                case AxMstscDisconnectReasonCodes.SSL_Err_Account_Locked_Out:
                case AxMstscDisconnectReasonCodes.SSL_Err_Account_Expired:
                case AxMstscDisconnectReasonCodes.SSL_Err_Password_Expired:
                case AxMstscDisconnectReasonCodes.SSL_Err_Password_Must_Change:
                case AxMstscDisconnectReasonCodes.SSL_Err_Delegation_Policy:
                case AxMstscDisconnectReasonCodes.SSL_Err_Policy_NTLM_Only:
                case AxMstscDisconnectReasonCodes.SSL_Err_No_Authenticating_Authority:
                case AxMstscDisconnectReasonCodes.SSL_Err_Cert_Expired:
                case AxMstscDisconnectReasonCodes.SSL_Err_Smartcard_Wrong_Pin:
                case AxMstscDisconnectReasonCodes.SSL_Err_Fresh_Cred_Required_By_Server:
                case AxMstscDisconnectReasonCodes.SSL_Err_Smartcard_Card_Blocked:
                    AxMstscDisconnectReasonTextRes res = new AxMstscDisconnectReasonTextRes();
                    // Environment.NewLine joins the parts into six lines: the first sentence, a
                    // blank line, the heading, and three items each indented by two spaces.
                    res.Text = "Various reason for not being disconnected."
                        + Environment.NewLine 
                        + Environment.NewLine
                        + "Points to check:"
                        + Environment.NewLine
                        + "  Is connection information correct."
                        + Environment.NewLine
                        + "  Is the machine available on network."
                        + Environment.NewLine
                        + "  Is Remote Desktop enabled on the machine.";
                    // Height 190 is the largest of the four heights here and goes with the only
                    // multi-line text.
                    res.Width = 320;
                    res.Height = 190;
                    return res;

                // Reached by codes outside every case above, including ints that name no enum
                // member; Width 100 and Height 60 are the smallest values returned.
                default:
                    return new AxMstscDisconnectReasonTextRes()
                    {
                        Text = "Unknown error",
                        Width = 100,
                        Height = 60
                    };
            }
        }
    }

    /// <summary>
    /// Plain holder for one GetText result; its properties have no initial values, so an instance
    /// made elsewhere starts with Text null and Width and Height zero.
    /// </summary>
    class AxMstscDisconnectReasonTextRes
    {
        public String Text { get; set; }
        public Int32 Width { get; set; }
        public Int32 Height { get; set; }
    }
}
