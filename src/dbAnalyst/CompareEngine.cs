using System.Data.SQLite;


namespace dbAnalyst {
	/// <summary>
	/// Compare status enumerator for the compare engine.
	/// </summary>
	public enum CompareStatusEnum {
		NotYetExecuted = 0,
		Executing = 1,
		Succeeded = 2,
		Canceled = 3,
		Error = 4
	}
	public delegate void UpdateUIStatusDelegate(string message);
	public delegate void UpdateUIStatisticsDelegate();


}
