/*
 * Division describes an organisational unit by extending BaseDefinition with address, contact and
 * web-site strings plus an image held as raw bytes. All of these are plain field-backed
 * properties. Only Image carries the XML-RPC.NET missing-mapping attribute, so it is the one
 * member the serializer tolerates being absent.
 */
using System;
using CookComputing.XmlRpc;

namespace NORDEVEX.API.Definitions
{
    public class Division : BaseDefinition
    {
        private string address1;
        private string address2;
        private string city;
        private string email;
        private string fax;
        /// <summary>
        /// Raw image bytes, which the serializer maps to an XML-RPC base64 value; the field is null
        /// until set.
        /// </summary>
        private Byte[] image;
        private string phone;
        private string state;
        private string webSite;
        private string zipCode;

        /// <summary>
        /// Address, contact and web-site values are stored as given with no format checks, and each
        /// starts null.
        /// </summary>
        public string Address1
        {
            get
            {
                return this.address1;
            }
            set
            {
                this.address1 = value;
            }
        }

        public string Address2
        {
            get
            {
                return this.address2;
            }
            set
            {
                this.address2 = value;
            }
        }

        public string City
        {
            get
            {
                return this.city;
            }
            set
            {
                this.city = value;
            }
        }

        public string EMail
        {
            get
            {
                return this.email;
            }
            set
            {
                this.email = value;
            }
        }

        public string Fax
        {
            get
            {
                return this.fax;
            }
            set
            {
                this.fax = value;
            }
        }

        /// <summary>
        /// MappingAction.Ignore makes XML-RPC.NET leave Image null when an incoming struct lacks it
        /// and skip it on output while it is null. The other members fall under the library's
        /// default mapping, which rejects a struct that lacks them.
        /// </summary>
        [XmlRpcMissingMapping(MappingAction.Ignore)]
        public Byte[] Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        public string Phone
        {
            get
            {
                return this.phone;
            }
            set
            {
                this.phone = value;
            }
        }

        public string State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
            }
        }

        public string WebSite
        {
            get
            {
                return this.webSite;
            }
            set
            {
                this.webSite = value;
            }
        }

        public string ZipCode
        {
            get
            {
                return this.zipCode;
            }
            set
            {
                this.zipCode = value;
            }
        }
    }
}
