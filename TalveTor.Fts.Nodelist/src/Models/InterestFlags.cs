/*
 * Sorts one address into category lists by the letters that follow a leading N. Parse reads the
 * letters up to the first space and adds the text after that space to the list each letter names.
 * The lists accumulate across calls until Reset clears them, and the list objects are created once
 * and never replaced, so references held elsewhere stay current.
 */
using System;
using System.Collections.Generic;

namespace TalveTor.Fts.Nodelist.Models
{
    public class InterestFlags
    {
        public InterestFlags()
        {
            this.SysOps = new List<string>();
            this.Users = new List<string>();
            this.FidoList = new List<string>();
            this.General = new List<string>();
            this.Errors = new List<string>();
        }

        public void Reset()
        {
            this.SysOps.Clear();
            this.Users.Clear();
            this.FidoList.Clear();
            this.General.Clear();
            this.Errors.Clear();
        }

        public void Parse(string value)
        {
            // Input without a leading capital N or without a space adds nothing.
            if (string.IsNullOrEmpty(value))
                return;
            if (!value.StartsWith("N"))
                return;
            int index = value.IndexOf(' ');
            if (index == -1 || index+1 > value.Length)
                return;
            // The slice runs from after the N through the space itself and is uppercased. For "Nsa
            // a@b" it gives "SA ", which adds "a@b" to SysOps and General. The space and unknown
            // letters match no case, and a repeated letter adds the address twice.
            string flags = value.Substring(1, index).ToUpper();
            string emailAddress = value.Substring(index + 1);

            foreach (char flag in flags)
            {
                switch (flag)
                {
                    case 'S':
                        this.SysOps.Add(emailAddress);
                        break;
                    case 'U':
                        this.Users.Add(emailAddress);
                        break;
                    case 'F':
                        this.FidoList.Add(emailAddress);
                        break;
                    case 'A':
                        this.General.Add(emailAddress);
                        break;
                    case 'E':
                        this.Errors.Add(emailAddress);
                        break;
                    case 'T':
                        break;

                }
            }



        }

        public List<string> SysOps
        {
            get;
            private set;
        }

        public List<string> Users
        {
            get;
            private set;
        }

        public List<string> FidoList
        {
            get;
            private set;
        }

        public List<string> General
        {
            get;
            private set;
        }

        public List<string> Errors
        {
            get;
            private set;
        }
    }
}
