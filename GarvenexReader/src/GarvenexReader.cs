using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace com.garvenex.eu {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="FSCashRegisterServicesTorlevikBinding", Namespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/")]
    public class GarvenexReader : System.Web.Services.Protocols.SoapHttpClientProtocol {
        [StructLayout(LayoutKind.Sequential)]
        internal class SCARD_IO_REQUEST
	    {
            internal uint dwProtocol;
            internal int cbPciLength;

		    public SCARD_IO_REQUEST()
		    {
                dwProtocol = 0;
		    }
	    }

        public const int ENVIRONMENT_TEST = 0;
        public const int ENVIRONMENT_PROD = 1;

        public const int PROVIDER_MAESTRO = 0;
        public const int PROVIDER_MASTERCARD = 1;
        public const int PROVIDER_VISA = 2;

        private static String hashTorlevik = "HASH_SECRET_PLACEHOLDER";

        private System.Threading.SendOrPostCallback confirmAndValidTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback connect2GarvenexOperationCompleted;
        
        private System.Threading.SendOrPostCallback dropTransactionOperationCompleted;
        
        private System.Threading.SendOrPostCallback getEANRangesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getMemberIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback getRulesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTotalWithFidelityOperationCompleted;
        
        private System.Threading.SendOrPostCallback getTransactionsGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback releaseConnectionWithGarvenexOperationCompleted;
        
        private System.Threading.SendOrPostCallback validConnectionOperationCompleted;

        [DllImport("WinScard.dll")]
        static extern int SCardEstablishContext(uint dwScope, IntPtr notUsed1, IntPtr notUsed2, out IntPtr phContext);

        [DllImport("WinScard.dll", EntryPoint = "SCardListReadersA", CharSet = CharSet.Ansi)]
        static extern int SCardListReaders(IntPtr hContext, byte[] mszGroups,byte[] mszReaders,ref UInt32 pcchReaders);

        [DllImport("WinScard.dll")]
        static extern int SCardReleaseContext(IntPtr phContext);

        [DllImport("WinScard.dll")]
        static extern int SCardConnect(IntPtr hContext, string cReaderName, uint dwShareMode, uint dwPrefProtocol, ref IntPtr phCard, ref IntPtr ActiveProtocol);

        [DllImport("WinScard.dll")]
        static extern int SCardDisconnect(IntPtr hCard, int Disposition);

        [DllImport("winscard.dll")]
        static extern int SCardTransmit(IntPtr hCard,
			IntPtr pioSendPci,
			Byte[] pbSendBuffer,
			int cbSendLength,
			SCARD_IO_REQUEST pioRecvPci,
			Byte[] pbRecvBuffer,
			ref int pcbRecvLength);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern void FreeLibrary(IntPtr handle);

        [DllImport("kernel32.dll")]
        private static extern IntPtr GetProcAddress(IntPtr handle, string procName);

        private static IntPtr GetPciT0()
        {
            IntPtr handle = LoadLibrary("Winscard.dll");
            IntPtr pci = GetProcAddress(handle, "g_rgSCardT0Pci");
            FreeLibrary(handle);

            return pci;
        }

        public bool isCardAvailable() {
            IntPtr hContext = IntPtr.Zero;

            try
            {
                List<string> readerList = new List<string>();
                int ret = 0;
                uint readerLen = 0;
                int idx = -1;
                char firstElement = '\0';

                //establish the service context
                //2 is SCARD_SCOPE_SYSTEM in MSDN,
                ret = SCardEstablishContext(2, IntPtr.Zero, IntPtr.Zero, out hContext);
                if (ret != 0) return false;

                ret = SCardListReaders(hContext, null, null, ref readerLen);
                if (ret != 0) return false;

                byte[] mszReaders = new byte[readerLen];

                ret = SCardListReaders(hContext, null, mszReaders, ref readerLen);

                if (ret != 0) return false;

                // convert to string
                ASCIIEncoding ascii = new ASCIIEncoding();
                string mszReader = ascii.GetString(mszReaders);
                int len = (int)readerLen;

                if (len > 0)
                {
                    while (mszReader[0] != firstElement)
                    {
                        // get index of first 0 value
                        idx = mszReader.IndexOf(firstElement);
                        // copy the values into temp string
                        string temp = mszReader.Substring(0, idx);
                        readerList.Add(temp);
                        len = len - (temp.Length + 1);
                        mszReader = mszReader.Substring(idx + 1, len);
                    }
                }

                IntPtr cardHandle = IntPtr.Zero;
                IntPtr activeProtocol = IntPtr.Zero;
                int result = 0;

                // iterate trough list
                foreach (string s in readerList)
                {
                    try
                    {
                        result = SCardConnect(hContext, s, 2, 3, ref cardHandle, ref activeProtocol);

                        if (result == 0)
                        {
                            return true;
                        }
                    }
                    finally
                    {
                        SCardDisconnect(cardHandle, 0);
                    }
                }
            }
            finally
            {
                // release context
                SCardReleaseContext(hContext);
            }
            return false;
        }

        /// <summary>
        /// Return 40-length hash with SHA 1 for input string
        /// </summary>
        public string computeHash(string input)
        {
            HashAlgorithm sha = new SHA1Managed();
            ASCIIEncoding encoder = new ASCIIEncoding();
            byte[] data = encoder.GetBytes(input);
            byte[] result = sha.ComputeHash(data);
            return GetAsHexaDecimal(result);   
        }

        private static string QuoteArgument(string value)
        {
            if (string.IsNullOrEmpty(value)) return value;
            string escaped = System.Text.RegularExpressions.Regex.Replace(value, "(\\\\*)\"", "$1$1\\\"");
            escaped = System.Text.RegularExpressions.Regex.Replace(escaped, "(\\\\+)$", "$1$1");
            return "\"" + escaped + "\"";
        }

        private static string CardNumberFilePath(string securekey)
        {
            string baseDir = Path.GetFullPath(Directory.GetCurrentDirectory());
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString())) baseDir += Path.DirectorySeparatorChar;
            string path = Path.GetFullPath(Path.Combine(baseDir, "crdn.ntx" + securekey));
            if (!path.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase)) return null;
            return path;
        }

        /// <summary>
        /// Return 16-digit String if card number is OK or String with error
        /// </summary>
        public string read(string cid, string securekey, string sha1)
        {
            String theory = hashTorlevik + "|" + cid + "|" + securekey + "|" + hashTorlevik;
            if (computeHash(theory).CompareTo(sha1) != 0)
            {
                // Not authenticated
                return "Not authenticated";
            }
            else
            {
                if (SystemInformation.TerminalServerSession)
                {
                    string cardNumberFile = CardNumberFilePath(securekey);
                    if (cardNumberFile == null)
                        return "Wrong secure key";
                    using (var inStream = new BinaryReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("ObviFen.Resources.FSCSA.jar")))
                    using (var outStream = new BinaryWriter(new FileStream("FSCSA.jar", FileMode.Create)))
                    {
                        var remaining = inStream.BaseStream.Length;
                        while (remaining > 0)
                        {
                            var chunk = inStream.ReadBytes((int)Math.Min(remaining, 65536));
                            outStream.Write(chunk);
                            remaining -= chunk.Length;
                        }
                    }
                    System.Diagnostics.Process fscsa = new Process();
                    fscsa.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    fscsa.StartInfo.FileName = "java.exe";
                    fscsa.StartInfo.Arguments = "-jar FSCSA.jar " + QuoteArgument(securekey) + " JAR_KEY_PLACEHOLDER";
                    fscsa.Start();
                    fscsa.WaitForExit();

                    System.IO.StreamReader file = new System.IO.StreamReader(cardNumberFile);
                    string cardnumber = file.ReadLine();
                    file.Close();
                    System.IO.File.Delete(cardNumberFile);
                    return cardnumber;
                }
                else
                {
                    bool bCardInsered = false;
                    IntPtr hContext = IntPtr.Zero;

                    try
                    {
                        List<string> readerList = new List<string>();
                        int ret = 0;
                        UInt32 readerLen = 0;
                        int idx = -1;
                        char firstElement = '\0';

                        //establish the service context
                        //2 is SCARD_SCOPE_SYSTEM in MSDN,
                        ret = SCardEstablishContext(2, IntPtr.Zero, IntPtr.Zero, out hContext);
                        if (ret != 0)
                            // Context error
                            return "Context error";
                        ret = SCardListReaders(hContext, null, null, ref readerLen);
                        if (ret != 0)
                            // Cannot retrieve card readers list
                            return "Cannot retrieve card readers list";

                        byte[] mszReaders = new byte[readerLen];

                        ret = SCardListReaders(hContext, null, mszReaders, ref readerLen);
                        if (ret != 0)
                            // Cannot retrieve card readers list
                            return "Cannot retrieve card readers list";
                        // convert to string
                        ASCIIEncoding ascii = new ASCIIEncoding();
                        string mszReader = ascii.GetString(mszReaders);
                        int len = (int)readerLen;
                        if (len > 0)
                        {
                            while (mszReader[0] != firstElement)
                            {
                                // get index of first 0 value
                                idx = mszReader.IndexOf(firstElement);
                                // copy the values into temp string
                                string temp = mszReader.Substring(0, idx);
                                readerList.Add(temp);
                                len = len - (temp.Length + 1);
                                mszReader = mszReader.Substring(idx + 1, len);
                            }
                        }
                        IntPtr cardHandle = IntPtr.Zero;
                        IntPtr activeProtocol = IntPtr.Zero;
                        int result = 0;

                        // iterate trough list
                        foreach (string s in readerList)
                        {
                            try
                            {
                                result = SCardConnect(hContext, s, 2, 3, ref cardHandle, ref activeProtocol);

                                if (result == 0)
                                {

                                    int providerId = -1;
                                    bCardInsered = true;

                                    SCARD_IO_REQUEST pioRecvPci = new SCARD_IO_REQUEST();
                                    byte[] pbRecv0 = new byte[255];
                                    int recvLen = 255;
                                    byte[] pbRecv1 = new byte[255];
                                    int recvLen1 = 255;
                                    byte[] pbRecv2 = new byte[255];
                                    int recvLen2 = 255;
                                    byte[] pbRecv3 = new byte[255];
                                    int recvLen3 = 255;
                                    byte[] pbRecv4 = new byte[255];
                                    int recv4Len = 255;
                                    byte[] pbRecv5 = new byte[255];
                                    int recv5Len = 255;
                                    byte[] pbRecv6 = new byte[255];
                                    int recv6Len = 255;
                                    byte[] pbRecv7 = new byte[255];
                                    int recv7Len = 255;
                                    byte[] pbRecv8 = new byte[255];
                                    int recv8Len = 255;
                                    byte[] pbRecv9 = new byte[255];
                                    int recv9Len = 255;
                                    byte[] pbCom0 = { 0x00, 0xA4, 0x04, 0x00, 0x07, 0xA0, 0x00, 0x00, 0x00, 0x04, 0x30, 0x60 };
                                    int pbCom0Len = pbCom0.Length;
                                    byte[] pbCom1 = { 0x00, 0xC0, 0x00, 0x00, 0x00 };
                                    int pbCom1Len = pbCom1.Length;
                                    byte[] pbCom2 = { 0x00, 0xA4, 0x04, 0x00, 0x07, 0xA0, 0x00, 0x00, 0x00, 0x03, 0x10, 0x10 };
                                    int pbCom2Len = pbCom2.Length;
                                    byte[] pbCom3 = { 0x00, 0xC0, 0x00, 0x00, 0x00 };
                                    int pbCom3Len = pbCom3.Length;
                                    byte[] pbCom4 = { 0x00, 0xA4, 0x04, 0x00, 0x07, 0xA0, 0x00, 0x00, 0x00, 0x04, 0x10, 0x10 };
                                    int pbCom4Len = pbCom4.Length;
                                    byte[] pbCom5 = { 0x00, 0xC0, 0x00, 0x00, 0x00 };
                                    int pbCom5Len = pbCom5.Length;
                                    byte[] pbCom6 = { 0x80, 0xA8, 0x00, 0x00, 0x02, 0x83, 0x00 };
                                    int pbCom6Len = pbCom6.Length;
                                    byte[] pbCom7 = { 0x00, 0xC0, 0x00, 0x00, 0x00 };
                                    int pbCom7Len = pbCom7.Length;
                                    byte[] pbCom8 = { 0x00, 0xB2, 0x01, 0x0C, 0x00 };    // 1er record
                                    int pbCom8Len = pbCom8.Length;
                                    byte[] pbCom9 = { 0x00, 0xB2, 0x01, 0x0C, 0x00 };
                                    int pbCom9Len = pbCom9.Length;

                                    pioRecvPci.cbPciLength = 255;
                
                                    IntPtr pciT0 = GetPciT0();

                                    int retCode = SCardTransmit(cardHandle, pciT0,
                                            pbCom0,
                                            pbCom0Len,
                                            pioRecvPci,
                                            pbRecv0, ref recvLen);
                                    if (retCode != 0) return "Cannot read card";

                                    if (pbRecv0[0] == 0x6A)
                                    {
                                        retCode = SCardTransmit(cardHandle, pciT0,
                                            pbCom2,
                                            pbCom2Len,
                                            pioRecvPci,
                                            pbRecv2, ref recvLen2);
                                        if (retCode != 0) return "Cannot read card";

                                        if (pbRecv2[0] == 0x6A)
                                        {
                                            retCode = SCardTransmit(cardHandle, pciT0,
                                                pbCom4,
                                                pbCom4Len,
                                                pioRecvPci,
                                                pbRecv4, ref recv4Len);
                                            if (retCode != 0) return "Cannot read card";

                                            if (pbRecv4[0] == 0x6A)
                                            {
                                                //Card Not supported
                                            }
                                            else //MasterCard
                                            {
                                                providerId = PROVIDER_MASTERCARD;
                                                pbCom5[4] = pbRecv4[1];

                                                retCode = SCardTransmit(cardHandle, pciT0,
                                                    pbCom5,
                                                    pbCom5Len,
                                                    pioRecvPci,
                                                    pbRecv5, ref recv5Len);
                                                if (retCode != 0) return "Cannot read card";
                                            }
                                        }
                                        else //Visa
                                        {
                                            providerId = PROVIDER_VISA;
                                            pbCom3[4] = pbRecv2[1];

                                            retCode = SCardTransmit(cardHandle, pciT0,
                                                pbCom3,
                                                pbCom3Len,
                                                pioRecvPci,
                                                pbRecv3, ref recvLen3);
                                            if (retCode != 0) return "Cannot read card";
                                        }
                                    }
                                    else //Maestro
                                    {
                                        providerId = PROVIDER_MAESTRO;
                                        pbCom1[4] = pbRecv0[1];

                                        retCode = SCardTransmit(cardHandle, pciT0,
                                            pbCom1,
                                            pbCom1Len,
                                            pioRecvPci,
                                            pbRecv1, ref recvLen1);
                                        if (retCode != 0) return "Cannot read card";
                                    }

                                    retCode = SCardTransmit(cardHandle, pciT0,
                                        pbCom6,
                                        pbCom6Len,
                                        pioRecvPci,
                                        pbRecv6, ref recv6Len);
                                    if (retCode != 0) return "Cannot read card";

                                    pbCom7[4] = pbRecv6[1];

                                    retCode = SCardTransmit(cardHandle, pciT0,
                                        pbCom7,
                                        pbCom7Len,
                                        pioRecvPci,
                                        pbRecv7, ref recv7Len);
                                    if (retCode != 0) return "Cannot read card";

                                    retCode = SCardTransmit(cardHandle, pciT0,
                                        pbCom8,
                                        pbCom8Len,
                                        pioRecvPci,
                                        pbRecv8, ref recv8Len);
                                    if (retCode != 0) return "Cannot read card";

                                    pbCom9[4] = pbRecv8[1];

                                    retCode = SCardTransmit(cardHandle, pciT0,
                                        pbCom9,
                                        pbCom9Len,
                                        pioRecvPci,
                                        pbRecv9, ref recv9Len);
                                    if (retCode != 0) return "Cannot read card";

                                    string cardNumber = GetAsHexaDecimal(pbRecv9).Substring(8);

                                    switch (providerId)
                                    {
                                        case PROVIDER_MAESTRO:
                                            cardNumber = cardNumber.Substring(0, 17);
                                            break;
                                        case PROVIDER_MASTERCARD:
                                            cardNumber = cardNumber.Substring(0, 16);
                                            break;
                                        case PROVIDER_VISA:
                                            cardNumber = System.Text.RegularExpressions.Regex.Split(cardNumber, "d1")[0];
                                            cardNumber = cardNumber.Substring(cardNumber.Length - 16);
                                            break;
                                    }
                                    if (!isValid(cardNumber))
                                        // Wrong card number
                                        return "Wrong card number";
                                    return cardNumber;
                                }
                            }
                            finally
                            {
                                SCardDisconnect(cardHandle, 0);
                            }
                        }
                    }
                    finally
                    {
                        SCardReleaseContext(hContext);
                    }
                    if (!bCardInsered)
                        // No card inserted
                        return "No card inserted";
                }
            }
            return "OK";
        }

        public static bool isValid(string cardNumber)
        {
            int total = 0;
            int tempValue = 0;
            int sum = 0;
            bool alternate = false;
            for (int i = cardNumber.Length - 1; i >= 0; i--)
            {
                tempValue = Convert.ToInt32(cardNumber.Substring(i, 1));
                if (alternate)
                {
                    sum = tempValue * 2;
                    if (sum > 9)
                    {
                        sum -= 9;
                    }
                }
                else
                {
                    sum = tempValue;
                }
                total += sum;
                alternate = !alternate;
            }
            return total % 10 == 0;
        }

        private string GetAsHexaDecimal(byte[] bytes)
        {
            StringBuilder result = new StringBuilder();
            int len = bytes.Length;
            for (int i = 0; i < len; ++i)
            {
                result.Append(String.Format("{0,2:x}", bytes[i]).Replace(" ", "0"));
            }
            return result.ToString();
        }

        public GarvenexReader() {
            
        }	
	
	    public GarvenexReader(int environment)
	    {
            if (environment == ENVIRONMENT_TEST) this.Url = "http://test.garvenex.example/fsSeam2-fsSeam2/FSCashRegisterServicesTorlevik";
            if (environment == ENVIRONMENT_PROD) this.Url = "https://access.garvenex.example/fsSeam2-fsSeam2/FSCashRegisterServicesTorlevik";
	    }

        public event confirmAndValidTransactionCompletedEventHandler confirmAndValidTransactionCompleted;
        
        public event connect2GarvenexCompletedEventHandler connect2GarvenexCompleted;
        
        public event dropTransactionCompletedEventHandler dropTransactionCompleted;
        
        public event getEANRangesCompletedEventHandler getEANRangesCompleted;
        
        public event getMemberIDCompletedEventHandler getMemberIDCompleted;
        
        public event getRulesCompletedEventHandler getRulesCompleted;
        
        public event getTotalWithFidelityCompletedEventHandler getTotalWithFidelityCompleted;
        
        public event getTransactionsGroupCompletedEventHandler getTransactionsGroupCompleted;
        
        public event releaseConnectionWithGarvenexCompletedEventHandler releaseConnectionWithGarvenexCompleted;
        
        public event validConnectionCompletedEventHandler validConnectionCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string confirmAndValidTransaction(string cid, string securekey, string username, string memberid, string sha1, string groupid) {
            object[] results = this.Invoke("confirmAndValidTransaction", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1,
                        groupid});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginconfirmAndValidTransaction(string cid, string securekey, string username, string memberid, string sha1, string groupid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("confirmAndValidTransaction", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1,
                        groupid}, callback, asyncState);
        }
        
        public string EndconfirmAndValidTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void confirmAndValidTransactionAsync(string cid, string securekey, string username, string memberid, string sha1, string groupid) {
            this.confirmAndValidTransactionAsync(cid, securekey, username, memberid, sha1, groupid, null);
        }
        
        public void confirmAndValidTransactionAsync(string cid, string securekey, string username, string memberid, string sha1, string groupid, object userState) {
            if ((this.confirmAndValidTransactionOperationCompleted == null)) {
                this.confirmAndValidTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnconfirmAndValidTransactionOperationCompleted);
            }
            this.InvokeAsync("confirmAndValidTransaction", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1,
                        groupid}, this.confirmAndValidTransactionOperationCompleted, userState);
        }
        
        private void OnconfirmAndValidTransactionOperationCompleted(object arg) {
            if ((this.confirmAndValidTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.confirmAndValidTransactionCompleted(this, new confirmAndValidTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string connect2Garvenex(string cid, string username, string password, string sha1) {
            object[] results = this.Invoke("connect2Garvenex", new object[] {
                        cid,
                        username,
                        password,
                        sha1});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult Beginconnect2Garvenex(string cid, string username, string password, string sha1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("connect2Garvenex", new object[] {
                        cid,
                        username,
                        password,
                        sha1}, callback, asyncState);
        }
        
        public string Endconnect2Garvenex(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void connect2GarvenexAsync(string cid, string username, string password, string sha1) {
            this.connect2GarvenexAsync(cid, username, password, sha1, null);
        }
        
        public void connect2GarvenexAsync(string cid, string username, string password, string sha1, object userState) {
            if ((this.connect2GarvenexOperationCompleted == null)) {
                this.connect2GarvenexOperationCompleted = new System.Threading.SendOrPostCallback(this.Onconnect2GarvenexOperationCompleted);
            }
            this.InvokeAsync("connect2Garvenex", new object[] {
                        cid,
                        username,
                        password,
                        sha1}, this.connect2GarvenexOperationCompleted, userState);
        }
        
        private void Onconnect2GarvenexOperationCompleted(object arg) {
            if ((this.connect2GarvenexCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.connect2GarvenexCompleted(this, new connect2GarvenexCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string dropTransaction(string cid, string securekey, string username, string memberid, string sha1, string groupid) {
            object[] results = this.Invoke("dropTransaction", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1,
                        groupid});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegindropTransaction(string cid, string securekey, string username, string memberid, string sha1, string groupid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("dropTransaction", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1,
                        groupid}, callback, asyncState);
        }
        
        public string EnddropTransaction(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void dropTransactionAsync(string cid, string securekey, string username, string memberid, string sha1, string groupid) {
            this.dropTransactionAsync(cid, securekey, username, memberid, sha1, groupid, null);
        }
        
        public void dropTransactionAsync(string cid, string securekey, string username, string memberid, string sha1, string groupid, object userState) {
            if ((this.dropTransactionOperationCompleted == null)) {
                this.dropTransactionOperationCompleted = new System.Threading.SendOrPostCallback(this.OndropTransactionOperationCompleted);
            }
            this.InvokeAsync("dropTransaction", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1,
                        groupid}, this.dropTransactionOperationCompleted, userState);
        }
        
        private void OndropTransactionOperationCompleted(object arg) {
            if ((this.dropTransactionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.dropTransactionCompleted(this, new dropTransactionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getEANRanges(string cid, string securekey, string sha1) {
            object[] results = this.Invoke("getEANRanges", new object[] {
                        cid,
                        securekey,
                        sha1});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetEANRanges(string cid, string securekey, string sha1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getEANRanges", new object[] {
                        cid,
                        securekey,
                        sha1}, callback, asyncState);
        }
        
        public string EndgetEANRanges(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void getEANRangesAsync(string cid, string securekey, string sha1) {
            this.getEANRangesAsync(cid, securekey, sha1, null);
        }
        
        public void getEANRangesAsync(string cid, string securekey, string sha1, object userState) {
            if ((this.getEANRangesOperationCompleted == null)) {
                this.getEANRangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetEANRangesOperationCompleted);
            }
            this.InvokeAsync("getEANRanges", new object[] {
                        cid,
                        securekey,
                        sha1}, this.getEANRangesOperationCompleted, userState);
        }
        
        private void OngetEANRangesOperationCompleted(object arg) {
            if ((this.getEANRangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getEANRangesCompleted(this, new getEANRangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getMemberID(string cid, string securekey, string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, string affiliatelogin, string scenario, string sha1) {
            object[] results = this.Invoke("getMemberID", new object[] {
                        cid,
                        securekey,
                        cardnumber,
                        email,
                        title,
                        name,
                        surname,
                        birthdate,
                        streetname,
                        numberstreet,
                        boxstreet,
                        postalcode,
                        city,
                        country,
                        language,
                        affiliatelogin,
                        scenario,
                        sha1});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetMemberID(string cid, string securekey, string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, string affiliatelogin, string scenario, string sha1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getMemberID", new object[] {
                        cid,
                        securekey,
                        cardnumber,
                        email,
                        title,
                        name,
                        surname,
                        birthdate,
                        streetname,
                        numberstreet,
                        boxstreet,
                        postalcode,
                        city,
                        country,
                        language,
                        affiliatelogin,
                        scenario,
                        sha1}, callback, asyncState);
        }
        
        public string EndgetMemberID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void getMemberIDAsync(string cid, string securekey, string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, string affiliatelogin, string scenario, string sha1) {
            this.getMemberIDAsync(cid, securekey, cardnumber, email, title, name, surname, birthdate, streetname, numberstreet, boxstreet, postalcode, city, country, language, affiliatelogin, scenario, sha1, null);
        }
        
        public void getMemberIDAsync(string cid, string securekey, string cardnumber, string email, string title, string name, string surname, string birthdate, string streetname, string numberstreet, string boxstreet, string postalcode, string city, string country, string language, string affiliatelogin, string scenario, string sha1, object userState) {
            if ((this.getMemberIDOperationCompleted == null)) {
                this.getMemberIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetMemberIDOperationCompleted);
            }
            this.InvokeAsync("getMemberID", new object[] {
                        cid,
                        securekey,
                        cardnumber,
                        email,
                        title,
                        name,
                        surname,
                        birthdate,
                        streetname,
                        numberstreet,
                        boxstreet,
                        postalcode,
                        city,
                        country,
                        language,
                        affiliatelogin,
                        scenario,
                        sha1}, this.getMemberIDOperationCompleted, userState);
        }
        
        private void OngetMemberIDOperationCompleted(object arg) {
            if ((this.getMemberIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getMemberIDCompleted(this, new getMemberIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getRules(string cid, string securekey, string username, string memberid, string sha1) {
            object[] results = this.Invoke("getRules", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetRules(string cid, string securekey, string username, string memberid, string sha1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getRules", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1}, callback, asyncState);
        }
        
        public string EndgetRules(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void getRulesAsync(string cid, string securekey, string username, string memberid, string sha1) {
            this.getRulesAsync(cid, securekey, username, memberid, sha1, null);
        }
        
        public void getRulesAsync(string cid, string securekey, string username, string memberid, string sha1, object userState) {
            if ((this.getRulesOperationCompleted == null)) {
                this.getRulesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetRulesOperationCompleted);
            }
            this.InvokeAsync("getRules", new object[] {
                        cid,
                        securekey,
                        username,
                        memberid,
                        sha1}, this.getRulesOperationCompleted, userState);
        }
        
        private void OngetRulesOperationCompleted(object arg) {
            if ((this.getRulesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRulesCompleted(this, new getRulesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getTotalWithFidelity(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid) {
            object[] results = this.Invoke("getTotalWithFidelity", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetTotalWithFidelity(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTotalWithFidelity", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid}, callback, asyncState);
        }
        
        public string EndgetTotalWithFidelity(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void getTotalWithFidelityAsync(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid) {
            this.getTotalWithFidelityAsync(cid, securekey, username, ruleid, amount, quantity, iscredit, comment, creditdate, memberid, language, sha1, groupid, null);
        }
        
        public void getTotalWithFidelityAsync(string cid, string securekey, string username, string ruleid, string amount, string quantity, string iscredit, string comment, string creditdate, string memberid, string language, string sha1, string groupid, object userState) {
            if ((this.getTotalWithFidelityOperationCompleted == null)) {
                this.getTotalWithFidelityOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTotalWithFidelityOperationCompleted);
            }
            this.InvokeAsync("getTotalWithFidelity", new object[] {
                        cid,
                        securekey,
                        username,
                        ruleid,
                        amount,
                        quantity,
                        iscredit,
                        comment,
                        creditdate,
                        memberid,
                        language,
                        sha1,
                        groupid}, this.getTotalWithFidelityOperationCompleted, userState);
        }
        
        private void OngetTotalWithFidelityOperationCompleted(object arg) {
            if ((this.getTotalWithFidelityCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTotalWithFidelityCompleted(this, new getTotalWithFidelityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string getTransactionsGroup(string cid, string securekey, string sha1) {
            object[] results = this.Invoke("getTransactionsGroup", new object[] {
                        cid,
                        securekey,
                        sha1});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BegingetTransactionsGroup(string cid, string securekey, string sha1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("getTransactionsGroup", new object[] {
                        cid,
                        securekey,
                        sha1}, callback, asyncState);
        }
        
        public string EndgetTransactionsGroup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void getTransactionsGroupAsync(string cid, string securekey, string sha1) {
            this.getTransactionsGroupAsync(cid, securekey, sha1, null);
        }
        
        public void getTransactionsGroupAsync(string cid, string securekey, string sha1, object userState) {
            if ((this.getTransactionsGroupOperationCompleted == null)) {
                this.getTransactionsGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetTransactionsGroupOperationCompleted);
            }
            this.InvokeAsync("getTransactionsGroup", new object[] {
                        cid,
                        securekey,
                        sha1}, this.getTransactionsGroupOperationCompleted, userState);
        }
        
        private void OngetTransactionsGroupOperationCompleted(object arg) {
            if ((this.getTransactionsGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTransactionsGroupCompleted(this, new getTransactionsGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public string releaseConnectionWithGarvenex(string cid, string securekey) {
            object[] results = this.Invoke("releaseConnectionWithGarvenex", new object[] {
                        cid,
                        securekey});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginreleaseConnectionWithGarvenex(string cid, string securekey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("releaseConnectionWithGarvenex", new object[] {
                        cid,
                        securekey}, callback, asyncState);
        }
        
        public string EndreleaseConnectionWithGarvenex(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        public void releaseConnectionWithGarvenexAsync(string cid, string securekey) {
            this.releaseConnectionWithGarvenexAsync(cid, securekey, null);
        }
        
        public void releaseConnectionWithGarvenexAsync(string cid, string securekey, object userState) {
            if ((this.releaseConnectionWithGarvenexOperationCompleted == null)) {
                this.releaseConnectionWithGarvenexOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreleaseConnectionWithGarvenexOperationCompleted);
            }
            this.InvokeAsync("releaseConnectionWithGarvenex", new object[] {
                        cid,
                        securekey}, this.releaseConnectionWithGarvenexOperationCompleted, userState);
        }
        
        private void OnreleaseConnectionWithGarvenexOperationCompleted(object arg) {
            if ((this.releaseConnectionWithGarvenexCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.releaseConnectionWithGarvenexCompleted(this, new releaseConnectionWithGarvenexCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", ResponseNamespace="http://endpoint.ws.session.fsSeam.eu.garvenex.com/", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("return")]
        public bool validConnection(string cid, string securekey, string sha1) {
            object[] results = this.Invoke("validConnection", new object[] {
                        cid,
                        securekey,
                        sha1});
            return ((bool)(results[0]));
        }
        
        public System.IAsyncResult BeginvalidConnection(string cid, string securekey, string sha1, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("validConnection", new object[] {
                        cid,
                        securekey,
                        sha1}, callback, asyncState);
        }
        
        public bool EndvalidConnection(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void validConnectionAsync(string cid, string securekey, string sha1) {
            this.validConnectionAsync(cid, securekey, sha1, null);
        }
        
        public void validConnectionAsync(string cid, string securekey, string sha1, object userState) {
            if ((this.validConnectionOperationCompleted == null)) {
                this.validConnectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvalidConnectionOperationCompleted);
            }
            this.InvokeAsync("validConnection", new object[] {
                        cid,
                        securekey,
                        sha1}, this.validConnectionOperationCompleted, userState);
        }
        
        private void OnvalidConnectionOperationCompleted(object arg) {
            if ((this.validConnectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.validConnectionCompleted(this, new validConnectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
    }
}
