/*
 * Writes timestamped lines to one log file, opening, appending to and closing the file on each
 * call. Initialize, which the constructor calls, sets the path, enables writing and creates the
 * file if it is missing. While disabled, WriteLine does nothing. Messages starting with ">>" or
 * "<<" raise or lower a shared indent level, so nested entries are shifted right by two spaces per
 * level.
 */
using System;
using System.IO;

namespace VirtualMonitor
{
	public class Logger
	{
        private string	m_strDateTimeFormat		= string.Empty;
        private string	m_strLogFile			= string.Empty;
		/// <summary>
		/// Becomes false for an empty path. It stays true if creating the file fails; WriteLine
		/// then fails to open the file and returns without writing.
		/// </summary>
		private bool	m_bIsEnabled;
        private int		m_nIndent;

        public bool IsEnabled
        {
            get { return m_bIsEnabled; }
            set { m_bIsEnabled = value; }
        }

		public Logger(string	strLogFile)
		{
			Initialize(strLogFile);
        }


		public int Initialize(string	strLogFile)
		{
			m_strLogFile = strLogFile;
            // An empty path disables logging and returns -1 rather than an MNErrors code.
            if (m_strLogFile == string.Empty)
            {
				m_bIsEnabled = false;
				return -1;
			}
			m_bIsEnabled = true;

			m_strDateTimeFormat = "MM/dd/yyyy hh:mm:ss tt";

            // create file if not exists
			if (File.Exists(m_strLogFile))
				return MNErrors.SUCCESS;
			
			try
			{
                // create the file
                FileStream objFileStream = File.Create(m_strLogFile);
				objFileStream.Close(); objFileStream = null;
				return MNErrors.SUCCESS;
			}
			catch
			{
                return MNErrors.LOGGER_CREATEFILEFAILED;
            }
		}

		public void WriteLine(string	strMessage)
		{
			string strIndentedMessage = "";
			
			// if logger not initialized correctly, return
			if (!m_bIsEnabled)
				return;

            // indent if required
            if (strMessage.Length > 2 && strMessage.Substring(0,2) == "<<")
            {
                // A "<<" line is written at the lowered level, but ">>" raises the level only for
                // the lines after it. For example, ">> Start" at level 0 prints unindented, the
                // next line gets two spaces, and "<< End" prints at level 0 again. A bare "<<" of
                // length 2 does not count.
                m_nIndent += m_nIndent > 0 ? -1 : 0;
            }
            int iCounter;
            for (iCounter = 0; iCounter < m_nIndent; iCounter++)
                strIndentedMessage += "  ";                

            if (strMessage.Length > 2 && strMessage.Substring(0,2) == ">>")
                m_nIndent += 1;

			// Open file, write log-message, close file
			FileStream objFileStream;
			try
			{
				objFileStream = File.Open(m_strLogFile, System.IO.FileMode.Append);
			}
			catch
            {
                // A failed open drops the message, but any indent change made above has already
                // happened.
                return;
            }

            using (StreamWriter objStreamWriter = new StreamWriter(objFileStream))
            {
				objStreamWriter.WriteLine(string.Format("[{0}] {1}{2}", System.DateTime.Now.ToString(),strIndentedMessage, strMessage));
				objStreamWriter.Close();
			}
			objFileStream.Close(); objFileStream = null;
        }

        private string DateTimeFormat
        {
            get { return m_strDateTimeFormat; }
        }
    }
    
}
