/*
 * Holds the identifying and contact details of the program as plain settable properties behind
 * IProgramInfo. The constructor fills every property with a default. NetAddress is the only one
 * built by parsing a string into an FtsAddress. SerialNumber and Address2 start out empty.
 */
using System;
using TalveTor.Fts.Common.Consts;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Interfaces;

namespace TalveTor.Fts.Common.Types
{
    public class ProgramInfo : IProgramInfo
    {
        public ushort ProductCode { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string Copyright { get; set; }
        public string Author { get; set; }
        public FtsAddress NetAddress { get; set; }
        public string Company { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zipcode { get; set; }
        public string Phone { get; set; }
        public string BBSPhone { get; set; }
        public string SerialNumber { get; set; }


        /// <summary>
        /// All of these values are only defaults. Callers can overwrite any property after the
        /// object is constructed.
        /// </summary>
        public ProgramInfo()
        {
            Name = "ViaModem (Process Edition) Version";
            Version = "V.6 rev1";
            SerialNumber = string.Empty;
            ProductCode = 145;
            Copyright = "Copyright (c) 2002-2017";
            Author = "Jane Doe@TalveTor, Inc.";
            NetAddress = new FtsAddress("1/100@fidonet");
            Company = "TalveTor, Inc.";
            Address1 = "100 Example Street";
            Address2 = string.Empty;
            City = "Anytown";
            State = "ST";
            Zipcode = "00000";
            Phone = "+1 (555) 555-0100";
            BBSPhone = "+1 (555) 555-0199";
        }
    }
}
