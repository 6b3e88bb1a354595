using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;

using TalveTor.Logging;
using TalveTor.Fts.Common.Types;

namespace TalveTor.Fts.Common.Helpers
{
	/// <summary>
	/// Provides helper methods for handling an Echolist
	/// </summary>
	public class EchoListHelper
	{
		/// <summary>
		/// Creates a new instance of the EchoListHelper
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public EchoListHelper(ILogger logger)
		{
			this.Logger = logger;
			this.Items = new List<EchoListItem>();
		}

		/// <summary>
		/// Loads an Echolist File.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public bool Load(string fileName)
        {
			// Items are cleared first, so a failed load leaves the list empty rather than holding
			// the previous file.
			this.Items.Clear();
			if (!File.Exists(fileName))
			{
				this.Logger.LogError("Echolist {0} could not be found", fileName);
				return false;
			}

			int linenumber = 0;
			bool result = false;
			try
			{
				using (StreamReader sr = new StreamReader(fileName))
				{
					this.Logger.LogDebug("Loading Echolist File {0}.", fileName);
					while (sr.Peek() >= 0)
					{
						linenumber++;
						string rawLine = sr.ReadLine();
						// Empty lines and lines beginning with a semicolon are skipped as
						// comments.
						if (!String.IsNullOrEmpty(rawLine) && !rawLine.StartsWith(";"))
						{
							// Read Echolist Entry
							EchoListItem item = new EchoListItem();
							result = item.Parse(rawLine);
							if (result)
							{
								this.Items.Add(item);
							}
							else // Not Valid
							{
								// An invalid line is only logged at debug level and does not stop
								// loading.
								this.Logger.LogDebug("Invalid item found at line {0} of {1}!\r\n{2}", linenumber, fileName, rawLine);
							}
						}
					}
					this.Logger.LogDebug("Loaded {0} Echolist i", this.Items.Count);

					sr.Close();
					this.Logger.LogDebug("Echolist File {0} loaded.", Path.GetFileName(fileName));
				}
				// No Exception, we have read the file..
				result = true;
			}
			catch (Exception ex)
			{
				// Exceptions are logged with the line reached, and the method returns false,
				// keeping whatever items were added before the failure.
				this.Logger.LogError(ex, "Error reading in line {0} of {1}", linenumber, fileName);
			}
			return result;
        }

		/// <summary>
		/// Gets or Sets the Logger
		/// </summary>
		protected ILogger Logger
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set;
		}

		/// <summary>
		/// Gets the items of the Echolist
		/// </summary>
		public List<EchoListItem> Items
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
			[MethodImpl(MethodImplOptions.NoInlining)]
			private set;
		}
    }
}
