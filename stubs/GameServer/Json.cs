// Stand-in for the game's server (plain, not the game's rules): the JSON text it reads and writes.
using System.Text;
using System.Text.RegularExpressions;

namespace GameServer
{
	/// <summary>A JSON object written in the order its fields were added (several client handlers
	/// cut replies by hand). Values: string, int, long, Obj, or object[] for an array.</summary>
	public class Obj
	{
		readonly List<KeyValuePair<string, object>> fields = new List<KeyValuePair<string, object>>();

		public Obj Add(string key, object value)
		{
			fields.Add(new KeyValuePair<string, object>(key, value));
			return this;
		}

		public override string ToString()
		{
			var sb = new StringBuilder();
			Write(sb, this);
			return sb.ToString();
		}

		static void Write(StringBuilder sb, object v)
		{
			switch (v)
			{
				case null: sb.Append("\"\""); break;
				case string s: sb.Append('"').Append(Escape(s)).Append('"'); break;
				case int or long: sb.Append(v); break;
				case object[] a:
					sb.Append('[');
					for (int i = 0; i < a.Length; i++)
					{
						if (i > 0) sb.Append(',');
						Write(sb, a[i]);
					}
					sb.Append(']');
					break;
				case Obj o:
					sb.Append('{');
					for (int i = 0; i < o.fields.Count; i++)
					{
						if (i > 0) sb.Append(',');
						sb.Append('"').Append(o.fields[i].Key).Append("\":");
						Write(sb, o.fields[i].Value);
					}
					sb.Append('}');
					break;
				default: throw new ArgumentException("no JSON form for " + v.GetType());
			}
		}

		static string Escape(string s)
		{
			var sb = new StringBuilder();
			foreach (char c in s)
			{
				if (c == '"' || c == '\\') sb.Append('\\').Append(c);
				else if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4"));
				else sb.Append(c);
			}
			return sb.ToString();
		}
	}

	/// <summary>A request's fields. The client writes flat objects with its values unescaped, so
	/// this reads "key":value pairs leniently; the first of a key wins, as JsonForIOS.GetValue.</summary>
	public class Req
	{
		static readonly Regex Pair = new Regex("\"([^\"]+)\"\\s*:\\s*(?:\"([^\"]*)\"|([^,}\\]\\s]*))");
		readonly Dictionary<string, string> values = new Dictionary<string, string>();

		public Req(string json)
		{
			Text = json;
			foreach (Match m in Pair.Matches(json))
			{
				string key = m.Groups[1].Value;
				if (!values.ContainsKey(key))
					values[key] = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value;
			}
		}

		public string Text { get; }

		public int Id => Int("_msg_id");

		public string Str(string key) => values.TryGetValue(key, out var v) ? v : "";

		public int Int(string key) => int.TryParse(Str(key), out int n) ? n : 0;
	}
}
