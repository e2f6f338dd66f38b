using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions
{
    /// <summary>
    /// Clock device and its link settings. Address, BaudRate and ComPort serve serial links,
    /// IpAddress and IpPort serve network links, and ModemId and ModemNumber serve modem links.
    /// None carries the Ignore mapping, so all of them must be present in a received struct.
    /// </summary>
    public class Device : BaseDefinition
    {
        private int address;
        ///<summary>
        ///Used for RS485 communication.
        ///</summary>
        public int Address
        {
            get { return address; }
            set { address = value; }
        }
        private int baudRate;
        public int BaudRate
        {
            get { return baudRate; }
            set { baudRate = value; }
        }
        private int comPort;
        public int ComPort
        {
            get { return comPort; }
            set { comPort = value; }
        }

        private int communication;
        public int Communication
        {
            get { return communication; }
            set { communication = value; }
        }
        /// <summary>
        /// A new device holds 0, the regular punch.
        /// </summary>
        private int defaultPunch;
        ///<summary>
        ///Default punch for swipe and go devices.
        ///Can be regular (0), in(1), out(2), issue(3) or return(4).
        ///</summary>
        public int DefaultPunch
        {
            get { return defaultPunch; }
            set { defaultPunch = value; }
        }
        private string ipAddress;
        public string IpAddress
        {
            get { return ipAddress; }
            set { ipAddress = value; }
        }
        private int ipPort;
        public int IpPort
        {
            get { return ipPort; }
            set { ipPort = value; }
        }
        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue rather than null.
        /// </summary>
        private DateTime lastPollTime;
        ///<summary>
        ///This is returned by PayAsUsual.
        ///</summary>
        public DateTime LastPollTime
        {
            get { return lastPollTime; }
            set { lastPollTime = value; }
        }
        private int modemId;
        ///<summary>
        ///Used when communicating through modem.
        ///</summary>
        public int ModemId
        {
            get { return modemId; }
            set { modemId = value; }
        }
        private string modemNumber;
        ///<summary>
        ///Used when communicating through modem.
        ///</summary>
        public string ModemNumber
        {
            get { return modemNumber; }
            set { modemNumber = value; }
        }
        private string prompt;
        ///<summary>
        ///Default prompt on the device.
        ///</summary>
        public string Prompt
        {
            get { return prompt; }
            set { prompt = value; }
        }
        private int retries;
        public int Retries
        {
            get { return retries; }
            set { retries = value; }
        }
        private bool swipeAndGo;

        public bool SwipeAndGo
        {
            get { return swipeAndGo; }
            set { swipeAndGo = value; }
        }
        /// <summary>
        /// Hex is only how the value is entered. It travels as an ordinary XML-RPC int, so 0x1A is
        /// sent as 26.
        /// </summary>
        private int type;
        ///<summary>
        ///Device type. Input in hexa value.
        ///</summary>
        public int Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
