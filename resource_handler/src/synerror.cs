namespace custom_exception
{
	/// <summary>
	/// The four parts of an application error: its id, source, message and stack trace.
	/// </summary>
	public class synerror
	{
		public ulong ulErrorId;
		public string sSource;
		public string sMessage;
		public string sStackTrace;

		/// <summary>
		/// synerror Constructor
		/// </summary>
		/// <param name="ulErrorId">The error id</param>
		/// <param name="sSource">Where the error arose</param>
		/// <param name="sMessage">What went wrong</param>
		/// <param name="sStackTrace">The stack trace at the error</param>
		public synerror(ulong ulErrorId, string sSource, string sMessage, string sStackTrace)
		{
			this.ulErrorId		= ulErrorId;
			this.sSource		= sSource;
			this.sMessage		= sMessage;
			this.sStackTrace	= sStackTrace;
		}//end of synerror
	}//end of class
}//end of namespace
