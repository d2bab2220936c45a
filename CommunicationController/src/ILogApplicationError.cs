namespace ErrorLogging
{
	/// <summary>
	/// The logger of application errors that a codeplug controller is handed on Open.
	/// </summary>
	public interface ILogApplicationError
	{
	}
}
