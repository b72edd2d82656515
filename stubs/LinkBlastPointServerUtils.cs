// Stand-in for the point server and its client: the hint-coin balance of each account, kept in
// memory. The environment setting POINT_SERVER_OFFLINE=1 puts the server offline: every call
// fails, as when it can't be reached.
using System;
using System.Collections.Generic;

public class LinkBlastPointServerUtils
{
	public enum PointUpResult
	{
		Success,
		Failed
	}

	private static LinkBlastPointServerUtils instance;
	private Dictionary<string, int> balances = new Dictionary<string, int> ();

	public static LinkBlastPointServerUtils GetInstance ()
	{
		if (instance == null) {
			instance = new LinkBlastPointServerUtils ();
		}
		return instance;
	}

	private static bool Offline {
		get { return Environment.GetEnvironmentVariable ("POINT_SERVER_OFFLINE") == "1"; }
	}

	/// <summary>
	/// The account's balance, or -1 when the server can't be reached.
	/// </summary>
	public int GetPointByServer (string account, int option)
	{
		if (Offline) {
			return -1;
		}
		int point;
		balances.TryGetValue (account, out point);
		return point;
	}

	public PointUpResult ServerPointUp (int point, string account)
	{
		if (Offline) {
			return PointUpResult.Failed;
		}
		balances [account] = GetPointByServer (account, 0) + point;
		Console.WriteLine ("[point server] " + account + " +" + point + " = " + balances [account]);
		return PointUpResult.Success;
	}

	/// <summary>
	/// Takes the points when the balance holds them; info is the spend's tag and transaction code.
	/// </summary>
	public bool ServerPointUse (string account, int point, string[] info)
	{
		if (Offline || GetPointByServer (account, 0) < point) {
			return false;
		}
		balances [account] = GetPointByServer (account, 0) - point;
		Console.WriteLine ("[point server] " + account + " -" + point + " = " + balances [account] + " (" + string.Join (", ", info) + ")");
		return true;
	}
}
