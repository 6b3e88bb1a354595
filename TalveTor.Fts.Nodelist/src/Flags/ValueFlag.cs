/*
 * Models prefixed flag values: each flag keeps the last raw text it was given, and the subclasses
 * split that text into typed parts and write those parts back out through ToString. The base class
 * stores a prefix and the raw text, and RemovePrefix strips the prefix-length head, one dash and
 * whitespace before subclasses read the rest into their own fields. Each Parse override calls
 * base.Parse before reading its parts, so RawValue follows every parse, and Reset clears both the
 * raw text and the parsed parts. HasContent gates FieldValue, and because the base class reports
 * no content, only subclasses expose a field value.
 */
using System;
using TalveTor.Fts.Nodelist.Enums;

namespace TalveTor.Fts.Nodelist.Flags
{
    public class ValueFlag
    {
        private string prefix;
        private string value;

        public ValueFlag(string prefix, string value)
        {
            this.prefix = prefix;
            this.RawValue = value;
        }

        /// <summary>
        /// Removes as many leading characters as the prefix has, without checking that they match
        /// it, then one leading dash and surrounding whitespace. For prefix "IBN:", the input
        /// "IBN:-host " becomes "-host ", then "host ", then "host". Null, empty or
        /// shorter-than-prefix input gives an empty string.
        /// </summary>
        protected string RemovePrefix(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Length < prefix.Length)
                return string.Empty;
            value = value.Remove(0, prefix.Length);
            if (value.StartsWith("-"))
                value = value.Substring(1);
            return value.Trim();
        }

        public virtual void Parse(string value)
        {
            this.RawValue = value;

        }

        public virtual void Reset()
        {
            this.RawValue = string.Empty;
        }

        public override string ToString()
        {
            return prefix;
        }

        public string RawValue
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>
        /// The base HasContent is always false, so only subclasses that override it return the
        /// stripped raw text here.
        /// </summary>
        public string FieldValue
        {
            get { return this.HasContent ? RemovePrefix(this.RawValue) : string.Empty; }
        }

        public virtual bool HasContent
        {
            get { return false; }
        }
    }

    public class OnlineFlag : ValueFlag
    {
        private TimeSegment start;
        private TimeSegment stop;

        /// <summary>
        /// Start and Stop hold the zero value of TimeSegment until Parse or Reset sets them.
        /// </summary>
        public OnlineFlag() : base("T", string.Empty) { }

        /// <summary>
        /// Expects exactly three characters: a letter, then the start and stop segment letters, for
        /// example "TAX". Any other length leaves both segments at A.
        /// </summary>
        public override void Parse(string value)
        {
            // Reset runs before base.Parse because Reset clears RawValue; in the other order the
            // text just stored would be wiped.
            this.Reset();
            base.Parse(value);
            if (!string.IsNullOrEmpty(value) && value.Length == 3)
            {
                TimeSegment segment;
                // Each letter that Enum.TryParse cannot read leaves its segment at the A set by
                // Reset.
                if (Enum.TryParse(value.Substring(1, 1), out segment))
                    Start = segment;
                if (Enum.TryParse(value.Substring(2, 1), out segment))
                    Stop = segment;
            }

        }

        public override void Reset()
        {
            base.Reset();
            Start = TimeSegment.A;
            Stop = TimeSegment.A;
        }

        /// <summary>
        /// Writes the prefix and both segment names even when HasContent is false, for example
        /// "TAA" after Reset.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}{1}{2}", base.ToString(), Start, Stop);
        }

        public TimeSegment Start
        {
            get { return this.start; }
            set { this.start = value; }
        }
        public TimeSegment Stop
        {
            get { return this.stop; }
            set { this.stop = value; }
        }

        public DateTime StartTime
        {
            // Converts a segment to a time on a fixed date in 30-minute steps of its underlying
            // value, so an underlying value of 3 gives 01:30.
            get { return new DateTime(1900, 1, 1).Date.AddMinutes(30 * (int)Start); }
        }

        public DateTime StopTime
        {
            get { return new DateTime(1900, 1, 1).Date.AddMinutes(30 * (int)Stop); }
        }
        public override bool HasContent
        {
            // Start is tested by underlying value 0 and Stop by the member A; either one being off
            // counts as content.
            get { return (int)Start != 0 || (Stop != TimeSegment.A); }
        }
    }

    public class ProtocolFlag : ValueFlag
    {
        private UInt16 defaultPort;
        private string serverAddress;
        private UInt16 port;

        public ProtocolFlag(string prefix, UInt16 defaultPort, string value)
            :base(prefix, value)
        {
            this.defaultPort = 0;
            this.defaultPort = defaultPort;
            this.serverAddress = "";
            this.port = 0;
            // An empty value skips Parse, so Port stays 0 rather than taking DefaultPort.
            if (!string.IsNullOrEmpty(value))
                Parse(value);
        }


        /// <summary>
        /// Address and port are cleared before splitting, so a value without a port falls back to
        /// DefaultPort. With prefix "IBN:", "IBN:host:24555" yields address "host" and port 24555,
        /// and tokens after a second colon are ignored.
        /// </summary>
        public override void Parse(string value)
        {
            base.Parse(value);
            this.serverAddress = string.Empty;
            port = DefaultPort;
            value = RemovePrefix(value);
            if (!string.IsNullOrEmpty(value))
            {
                string[] tokens = value.Split(':');
                UInt16 number = DefaultPort;
                // A numeric first token is read as a port alone, for example "IBN:24555" with
                // prefix "IBN:". A numeric host name is taken as a port for the same reason.
                if (UInt16.TryParse(tokens[0], out number))
                    port = number;
                else
                {
                    this.serverAddress = tokens[0];
                    if (tokens.Length > 1)
                    {
                        number = DefaultPort;
                        // An unreadable or out-of-range port such as "70000" falls back to
                        // DefaultPort, while the same text as the first token fails the numeric
                        // test and becomes the address.
                        port = UInt16.TryParse(tokens[1], out number) ? number : DefaultPort;
                    }

                }
            }
        }

        public override void Reset()
        {
            base.Reset();
            serverAddress = string.Empty;
            port = DefaultPort;
        }

        /// <summary>
        /// Port is written only when it differs from DefaultPort, after a colon when an address
        /// precedes it. With prefix "IBN:" and DefaultPort 24554, address "host" with port 24555
        /// gives "IBN:host:24555", and port 24555 alone gives "IBN:24555".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(serverAddress))
                builder.Append(serverAddress);
            if (port != DefaultPort)
            {
                if (builder.Length == 0)
                    builder.Append(port);
                else
                    builder.Append(string.Format(":{0}", port));
            }

            // A bare flag is written without the colon of its prefix ("IBN", not "IBN:").
            return builder.Length> 0 ? string.Format("{0}{1}", base.ToString(), builder) : base.ToString().TrimEnd(':');
        }

        public UInt16 DefaultPort
        {
            get { return this.defaultPort; }
        }

        public string ServerAddress
        {
            get { return this.serverAddress; }
            set { serverAddress = value; }
        }

        public UInt16 Port
        {
            get { return this.port; }
            set { this.port = value; }
        }

        public override bool HasContent
        {
            get 
            { 
                // Agrees with ToString: a flag with neither an address nor a non-default port is
                // written bare and counts as empty.
                return !string.IsNullOrEmpty(ServerAddress) ||
                        Port != DefaultPort;
            }
        }
    }

    public class EmailFlag : ValueFlag
    {
        public EmailFlag(string prefix, string value)
            :base(prefix, value)
        {
            EmailAddress = string.Empty;
            // Parse runs only for non-empty input; otherwise EmailAddress stays empty while
            // RawValue keeps what was passed.
            if (!string.IsNullOrEmpty(value))
                Parse(value);
        }

        public override void Parse(string value)
        {
            base.Parse(value);
            // Parse needs no Reset here, because EmailAddress is overwritten with the stripped raw
            // text on every call.
            this.EmailAddress = this.RemovePrefix(value);
        }

        public override void Reset()
        {
            base.Reset();
            this.EmailAddress = string.Empty;
        }

        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            if (!string.IsNullOrEmpty(EmailAddress))
                builder.Append(EmailAddress);
            // With no address, only the prefix is written; unlike ProtocolFlag, a trailing colon
            // is kept.
            return builder.Length > 0 ? string.Format("{0}{1}", base.ToString(), builder) : base.ToString();
        }

        public string EmailAddress
        {
            get;
            set;
        }

        public override bool HasContent
        {
            get { return !string.IsNullOrEmpty(EmailAddress); }
        }
    }
}
