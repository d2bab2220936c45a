using System;

namespace custom_exception
{
	/// <summary>
	/// Representation of an application error. Its Source is "&lt;id&gt;|&lt;source&gt;",
	/// so a caller reads the error id from Source.
	/// </summary>
	public class CCustomException : Exception
	{
		//synonym to the pipe
		private const char PIPE = '|';
		private string m_sStackTrace;

		/// <summary>
		/// CCustomException Constructor
		/// </summary>
		/// <param name="error">The id, source, message and stack trace of the error</param>
		public CCustomException(synerror error) : base(error.sMessage)
		{
			Source = error.ulErrorId.ToString() + PIPE + error.sSource;
			m_sStackTrace = error.sStackTrace;
		}//end of CCustomException

		/// <summary>
		/// The stack trace that the error was made with.
		/// </summary>
		public override string StackTrace
		{
			get
			{
				return m_sStackTrace;
			}
		}

		/// <summary>
		/// Tells whether the exception's Source already starts with an error id and a pipe.
		/// </summary>
		/// <param name="ex">The exception to look at</param>
		/// <returns>true if Source starts with "&lt;id&gt;|"</returns>
		public static bool CheckErrorIDExsists(Exception ex)
		{
			ulong ulErrorId;
			string sSource = ex.Source;
			int iPipe = (sSource == null) ? -1 : sSource.IndexOf(PIPE);
			return iPipe > 0 && ulong.TryParse(sSource.Substring(0, iPipe), System.Globalization.NumberStyles.None, null, out ulErrorId);
		}//end of CheckErrorIDExsists

		/// <summary>
		/// Throws the exception as a CCustomException: one as it is, any other as a new one
		/// with the id and source of its "&lt;id&gt;|&lt;source&gt;" Source, its message and its stack trace.
		/// </summary>
		/// <param name="ex">The exception, its Source starting with an error id and a pipe</param>
		/// <exception>CCustomException</exception>
		public static void Rethrow(Exception ex)
		{
			if (ex is CCustomException)
			{
				throw ex;
			}
			string[] asParts = ex.Source.Split(new char[] { PIPE }, 2);
			throw new CCustomException(new synerror(ulong.Parse(asParts[0]), asParts[1], ex.Message, ex.StackTrace));
		}//end of Rethrow
	}//end of class
}//end of namespace
