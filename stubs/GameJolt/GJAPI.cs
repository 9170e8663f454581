// Stand-in for the Game Jolt API client and its score server: score tables kept in memory; the signed-in user is the host's --user name.
using System.Collections.Generic;
using System.Linq;

public class GJScore {
	public string Name;
	public uint Sort;
	public string ExtraData;
}

public class GJScores {
	Dictionary<uint, List<GJScore>> tables = new Dictionary<uint, List<GJScore>>();

	void put(string name, uint sort, uint table, string extraData) {
		if (!tables.ContainsKey(table)) {
			tables[table] = new List<GJScore>();
		}
		tables[table].Add(new GJScore { Name = name, Sort = sort, ExtraData = extraData });
	}

	public void Add(string score, uint sort, uint table, string extraData) {
		put(GJAPI.user, sort, table, extraData);
	}

	public void AddForGuest(string score, uint sort, string guestName, uint table, string extraData) {
		put(guestName, sort, table, extraData);
	}

	/// <summary>
	/// The table's scores, best first.
	/// </summary>
	public GJScore[] Get(uint table) {
		List<GJScore> l;
		return tables.TryGetValue(table, out l) ? l.OrderByDescending(s => s.Sort).ToArray() : new GJScore[0];
	}
}

public static class GJAPI {
	public static GJScores Scores = new GJScores();
	internal static string user;
}
