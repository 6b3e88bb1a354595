/*
 * Holds one record from an FTSKEYS line as eight text fields. Parse clears the fields, splits the
 * line on commas, and assigns the fields in order through the property setters. Each setter raises
 * PropertyChanged only when the stored value really changes, so a bound list such as
 * FtsProdHelper.Items can refresh the affected cells.
 */
using System;
using System.ComponentModel;

namespace TalveTor.Fts.Common.Helpers
{
    public class FtsProdItem : INotifyPropertyChanged
    {
        private string code;
        private string name;
        private string platform;
        private string type;
        private string contact;
        private string address;
        private string assigned;
        private string updated;

        public FtsProdItem() {
            code = string.Empty;
            name = string.Empty;
            platform = string.Empty;
            type = string.Empty;
            contact = string.Empty;
            address = string.Empty;
            assigned = string.Empty;
            updated = string.Empty;
        }

        // Create the OnPropertyChanged method to raise the event
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Reading the event into the check and the call separately means a handler removed in
            // between could leave it null; with no subscribers nothing is raised.
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Reset the properties..
        /// </summary>
        public void Reset()
        {
            // Writes the fields directly, so no PropertyChanged is raised and a bound view still
            // shows the old values until a setter runs.
            code = string.Empty;
            name = string.Empty;
            platform = string.Empty;
            type = string.Empty;
            contact = string.Empty;
            address = string.Empty;
            assigned = string.Empty;
            updated = string.Empty;
        }

        /// <summary>
        /// Fields are taken by position: Code, Name, Platform, Type, Contact, Address, Assigned,
        /// Updated. Each piece is trimmed and its underscores become spaces, so "1, Some_Prog ,DOS"
        /// gives Code "1", Name "Some Prog" and Platform "DOS", with the other five empty. Pieces
        /// after the eighth are ignored. Because Reset emptied the fields silently, every non-empty
        /// field raises PropertyChanged, even one that equals its earlier value.
        /// </summary>
        public void Parse(string value) {
            Reset();

            // A blank or ';' comment line leaves every field empty.
            if (string.IsNullOrEmpty(value) || value.StartsWith(";")) return;

            // There is no quoting, so a comma inside a value splits it and shifts every later
            // field one position.
            string[] items = value.Split(new char[] { ',' });

            for (int i = 0; i < 8; i++) {
                if (items.Length > i) {
                    string s = items[i].Trim().Replace('_', ' ');
                    switch (i) {
                        case 0:
                            this.Code = s;
                            break;
                        case 1:
                            this.Name = s;
                            break;
                        case 2:
                            this.Platform = s;
                            break;
                        case 3:
                            this.Type = s;
                            break;
                        case 4:
                            this.Contact = s;
                            break;
                        case 5:
                            this.Address = s;
                            break;
                        case 6:
                            this.Assigned = s;
                            break;
                        case 7:
                            this.Updated = s;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Each setter below uses the string != operator, which compares by content, and notifies
        /// only on a real change.
        /// </summary>
        public string Code {
            get {
                return code;
            }
            set {
                if(code != value) {
                    code=value;
                    OnPropertyChanged("Code");
                }
            }
        }

        public string Name {
            get {
                return name;
            }
            set {
                if(name != value) {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public string Platform {
            get {
                return platform;
            }
            set {
                if(platform != value) {
                    platform = value;
                    OnPropertyChanged("Platform");
                }
            }
        }

        public string Type {
            get {
                return type;
            }
            set {
                if(type != value) {
                    type = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        public string Contact {
            get {
                return contact;
            }
            set {
                if(contact != value) {
                    contact = value;
                    OnPropertyChanged("Contact");
                }
            }
        }

		public string Address
		{
            get {
                return address;
            }
            set {
                if(address != value) {
                    address = value;
                    OnPropertyChanged("Address");
                }
            }
        }

        public string Assigned {
            get {
                return assigned;
            }
            set {
                if(assigned != value) {
                    assigned = value;
                    OnPropertyChanged("Assigned");
                }
            }
        }

        public string Updated {
            get {
                return updated;
            }
            set {
                if(updated != value) {
                    updated = value;
                    OnPropertyChanged("Updated");
                }
            }
        }

        /// <summary>
        /// Raised by each setter after its field changes, with the property name as the argument.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
