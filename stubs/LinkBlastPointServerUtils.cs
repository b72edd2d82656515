// Stand-in for the point server and its client: the hint-coin balance of each account, kept in a
// file as a server keeps them: the environment setting POINT_SERVER_FILE names it, else
// PointServer.json beside the program. The environment setting POINT_SERVER_OFFLINE=1 puts the
// server offline: every call fails, as when it can't be reached.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

public class LinkBlastPointServerUtils
{
	public enum PointUpResult
	{
		Success,
		Failed
	}

	private static LinkBlastPointServerUtils instance;
	private Dictionary<string, int> balances;

	public static LinkBlastPointServerUtils GetInstance ()
	{
		if (instance == null) {
			instance = new LinkBlastPointServerUtils ();
		}
		return instance;
	}

	private static string FilePath {
		get { return Environment.GetEnvironmentVariable ("POINT_SERVER_FILE") ?? Path.Combine (AppContext.BaseDirectory, "PointServer.json"); }
	}

	private Dictionary<string, int> Balances {
		get {
			if (balances == null) {
				balances = File.Exists (FilePath) ? JsonSerializer.Deserialize<Dictionary<string, int>> (File.ReadAllText (FilePath)) : new Dictionary<string, int> ();
			}
			return balances;
		}
	}

	private void Save ()
	{
		File.WriteAllText (FilePath, JsonSerializer.Serialize (Balances));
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
		Balances.TryGetValue (account, out point);
		return point;
	}

	public PointUpResult ServerPointUp (int point, string account)
	{
		if (Offline) {
			return PointUpResult.Failed;
		}
		Balances [account] = GetPointByServer (account, 0) + point;
		Save ();
		Console.WriteLine ("[point server] " + account + " +" + point + " = " + Balances [account]);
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
		Balances [account] = GetPointByServer (account, 0) - point;
		Save ();
		Console.WriteLine ("[point server] " + account + " -" + point + " = " + Balances [account] + " (" + string.Join (", ", info) + ")");
		return true;
	}
}
