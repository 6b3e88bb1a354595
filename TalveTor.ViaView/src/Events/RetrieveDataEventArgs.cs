/*
 * Event data that carries retrieved text lines together with a raw byte buffer. Lines is fixed
 * after construction, while Data can be reassigned.
 */
using System;
using System.Collections.Generic;

namespace TalveTor.ViaView.Events
{
    public class RetrieveDataEventArgs : EventArgs
    {
        public RetrieveDataEventArgs(List<string> lines, byte[] data)
        {
            Lines = lines;
            Data = data;
        }

        #region Properties

        public List<string> Lines { get; private set; }
        public byte[] Data { get; set; }

        #endregion
    }
}
