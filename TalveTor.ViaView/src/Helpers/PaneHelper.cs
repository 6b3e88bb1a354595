/*
 * Picks the pane class that should display a file. It first classifies the file by its name. When
 * the name is not recognized, it opens the file and checks whether its content matches a known
 * packer format. Empty names, unhandled name types and files with no packer format fall back to
 * RawPane.
 */
using System;
using TalveTor.Logging;
using TalveTor.Fts.Common.Helpers;
using TalveTor.Fts.Common.Types;
using TalveTor.IO.Compression.Helpers;
using TalveTor.ViaView.Panes;

namespace TalveTor.ViaView.Helpers
{
	public class PaneHelper
	{
		#region Declarations

		private ILogger c_logger;
		
		#endregion

		public PaneHelper(ILogger logger)
		{
			this.Logger = logger;
		}

		public Type DeterminePane(string fileName)
		{
			// A null or empty name skips the checks and returns RawPane.
			if (!string.IsNullOrEmpty(fileName))
			{
				switch (FileHelper.DetermineFileNameType(fileName))
				{
					case FileNameType.PackedMessage:
						{
							return typeof(ArcPane);
						}
					case FileNameType.Packet:
						{
							return typeof(PktPane);
						}
					case FileNameType.StoredMessage:
						{
							return typeof(MsgPane);
						}
					case FileNameType.TickFile:
						{
							return typeof(TicPane);
						}
					case FileNameType.NotApplicable:
						{
							// Only here is the file touched on disk; a missing or locked file
							// makes FileStream throw out of this method, and the using block
							// closes the stream before any return.
							using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
							{
								object packerFormat = new PackerHelper(this.Logger).DetermineFormat(fs);

								// Any non-null format means the content is an archive even though
								// its name did not say so.
								if (packerFormat != null)
									return typeof(ArcPane);
							}

							break;
						}
				}
			}

			// Reached for empty names, name types not listed in the switch, and unrecognized
			// content.
			return typeof(RawPane);
		}

		#region Properties

		protected ILogger Logger
		{
			get { return this.c_logger; }
			private set { this.c_logger = value; }
		}

		#endregion
	}
}
