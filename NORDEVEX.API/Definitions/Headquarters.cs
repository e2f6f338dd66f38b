/*
 * Carries company headquarters details as a BaseDefinition with plain get/set properties and no
 * validation: address lines, city, state and zip, a company code, phone, fax, e-mail, web site and
 * an image. All members start as null until set.
 */
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions
{
    public class Headquarters : BaseDefinition
    {
        private string address1;
        public string Address1
        {
            get { return address1; }
            set { address1 = value; }
        }
        private string address2;
        public string Address2
        {
            get { return address2; }
            set { address2 = value; }
        }
        private string city;
        public string City
        {
            get { return city; }
            set { city = value; }
        }
        private string state;
        public string State
        {
            get { return state; }
            set { state = value; }
        }
        private string zipCode;
        public string ZipCode
        {
            get { return zipCode; }
            set { zipCode = value; }
        }
        private string companyCode;
        public string CompanyCode
        {
            get { return companyCode; }
            set { companyCode = value; }
        }
        /// <summary>
        /// Backs the EMail property; the member name used on the wire follows the property
        /// spelling, not this field.
        /// </summary>
        private string email;

        public string EMail
        {
            get { return email; }
            set { email = value; }
        }
        private string fax;

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }
        /// <summary>
        /// XML-RPC.NET maps a byte array as base64 data. It is marked Ignore, so it may be absent
        /// from a struct and then stays null; it is the only member here with that allowance.
        /// </summary>
        private byte[] image;
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public byte[] Image
        {
            get { return image; }
            set { image = value; }
        }
        private string phone;

        public string Phone
        {
            get { return phone; }
            set { phone = value; }
        }
        private string webSite;

        public string WebSite
        {
            get { return webSite; }
            set { webSite = value; }
        }

    }
}
