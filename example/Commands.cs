/*
 * Reads one typed line, splits it into words and acts on the first word: most commands drive Host
 * or scene objects directly, while server sub-commands go through Server to PhotonServer, which
 * plays the other players. Click and Find locate their targets by reflection, or by view id, name
 * or tag. Arg and F read numbers and vectors in the invariant culture, so input parses the same
 * under any locale. A line whose word or word count fits no case prints Usage, and the exception
 * kinds caught in Run print a "not done" message instead.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns a typed line into a player's taps and swipes, the physics' touches, or the game server's other
/// players.
/// </summary>
public static class Commands
{
	/// <summary>
	/// Printed whenever no case matches. That includes a known word with the wrong number of words,
	/// such as "swipe 3".
	/// </summary>
	const string Usage = "commands: wait S | click Type.Method [arg] | swipe DX DY | joystick NAME | hit WHO WHAT | "
		+ "server down|up|room NAME PLAYER [SCORE]|full NAME|join PLAYER [SCORE]|leave PLAYER|score PLAYER N|rpc VIEWID METHOD [ARGS]|state VIEWID X Y VX VY | show | prefs";

	public static void Run(string line)
	{
		// RemoveEmptyEntries drops the empty words that repeated spaces would give, so "swipe  3
		// 4" still yields three words.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		try {
			switch (w[0]) {
			// When a guard fails, the case is skipped and control falls out of the switch to the
			// Usage line.
			case "wait" when w.Length == 2:
				Host.Run(F(w[1]));
				return;
			// The dot check keeps Click from splitting a target that has no method part. Later
			// words are joined back with single spaces into one argument, so "click A.B hello
			// world" passes "hello world".
			case "click" when w.Length >= 2 && w[1].Contains('.'):
				Click(w[1], string.Join(' ', w.Skip(2)));
				return;
			case "swipe" when w.Length == 3:
				Swipe(new Vector2(F(w[1]), F(w[2])));
				return;
			case "joystick" when w.Length >= 2:
				// Names accumulate over successive commands, and a name may contain spaces.
				Host.JoystickNames = Host.JoystickNames.Append(string.Join(' ', w.Skip(1))).ToArray();
				return;
			case "hit" when w.Length == 3:
				if (!Host.Hit(Find(w[1]), Find(w[2])))
					Host.Output.WriteLine("no contact");
				return;
			// Server returns false for an unknown sub-command or a wrong word count, which sends
			// the line on to Usage.
			case "server" when w.Length >= 2 && Server(w):
				return;
			case "show":
				Show();
				return;
			case "prefs":
				foreach (var p in Host.Prefs)
					Host.Output.WriteLine(p.Key + " = " + p.Value);
				return;
			}
		} catch (Exception e) when (e is FormatException || e is NullReferenceException || e is ArgumentException || e is System.Reflection.TargetInvocationException) {
			// A TargetInvocationException from Click wraps the invoked method's own exception, so
			// one level of InnerException is unwrapped to show the real message. Exception kinds
			// other than the four listed leave Run uncaught.
			Host.Output.WriteLine("not done: " + (e.InnerException ?? e).Message);
			return;
		}
		Host.Output.WriteLine(Usage);
	}

	static bool Server(string[] w)
	{
		int n = w.Length;
		switch (w[1]) {
		case "down":
		case "up":
			// Both words land here; only "up" passes true.
			PhotonServer.SetUp(w[1] == "up");
			return true;
		case "room" when n >= 4:
			// The score is optional and defaults to 0, and words after it are ignored. For
			// example, "server room r1 ann 7" calls HoldRoom("r1", "ann", 7).
			PhotonServer.HoldRoom(w[2], w[3], n > 4 ? int.Parse(w[4]) : 0);
			return true;
		case "full" when n == 3:
			PhotonServer.Fill(w[2]);
			return true;
		case "join" when n >= 3:
			PhotonServer.Join(w[2], n > 3 ? int.Parse(w[3]) : 0);
			return true;
		case "leave" when n == 3:
			PhotonServer.Leave(w[2]);
			return true;
		case "score" when n == 4:
			PhotonServer.SetScore(w[2], int.Parse(w[3]));
			return true;
		case "rpc" when n >= 4:
			// Each word after the method name goes through Arg, so "server rpc 1001 Boost 2 0.5"
			// passes an int 2 and a float 0.5.
			PhotonServer.Rpc(int.Parse(w[2]), w[3], w.Skip(4).Select(Arg).ToArray());
			return true;
		case "state" when n == 7:
			// Exactly x, y, vx and vy are read, for example "server state 1001 0 5 1 0". The
			// rotation sent is always identity.
			PhotonServer.State(int.Parse(w[2]), new Vector2(F(w[3]), F(w[4])), new Vector2(F(w[5]), F(w[6])), Quaternion.identity);
			return true;
		}
		return false;
	}

	/// <summary>A UI button: the public method of the active component of that type.</summary>
	static void Click(string target, string arg)
	{
		var parts = target.Split('.');
		// Assembly.GetType returns null for an unknown name, which is turned into an
		// ArgumentException that Run reports.
		var type = typeof(Player).Assembly.GetType(parts[0]) ?? throw new ArgumentException("no type " + parts[0]);
		// Only active objects that have at least one component are searched. OrderBy's key is
		// false for anything enabled or not a Behaviour, so a disabled Behaviour is chosen only
		// when nothing enabled matches. Ties keep Host.Objects order.
		var component = Host.Objects.Where(g => g.activeSelf).Select(g => g.GetComponent<Component>() == null ? null : Find(g, type))
			.Where(c => c != null).OrderBy(c => c is Behaviour b && !b.enabled).FirstOrDefault() ?? throw new ArgumentException("no active " + parts[0]);
		var method = type.GetMethod(parts[1]) ?? throw new ArgumentException("no method " + target);
		var p = method.GetParameters();
		// Only a first parameter receives the text, converted to its type in the invariant
		// culture. For example, "click CharacterSelectScript.SelectSkin 3" passes the int 3.
		method.Invoke(component, p.Length == 0 ? null : new[] { Convert.ChangeType(arg, p[0].ParameterType, CultureInfo.InvariantCulture) });
	}

	static Component Find(GameObject g, Type type)
	{
		// GetComponent<T> is made generic at run time because the type is known only as a Type
		// value.
		return (Component)typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(type).Invoke(g, null);
	}

	/// <summary>A finger down, moved for 0.1 s, then lifted DX, DY pixels away.</summary>
	static void Swipe(Vector2 d)
	{
		var start = new Vector2(400f, 300f);
		Host.Touches = new[] { new Touch { phase = TouchPhase.Began, position = start } };
		Host.Frame();
		// The swipe runs as six frames: Began, four Moved steps at 1/5 to 4/5 of d, then Ended.
		// With "swipe 100 0" the moves are at x 420, 440, 460 and 480, and the lift is at 500.
		for (int i = 1; i < 5; i++) {
			Host.Touches = new[] { new Touch { phase = TouchPhase.Moved, position = start + d * (i / 5f) } };
			Host.Frame();
		}
		Host.Touches = new[] { new Touch { phase = TouchPhase.Ended, position = start + d } };
		Host.Frame();
		// The touch list is emptied so later frames see no finger.
		Host.Touches = new Touch[0];
	}

	/// <summary>A PhotonView id, an object name or a tag.</summary>
	static GameObject Find(string who)
	{
		// Any text that parses as an int is taken as a view id only, so an object named "5" cannot
		// be found by name. Other text is tried as a name, then as a tag.
		var go = int.TryParse(who, out var id) ? PhotonServer.View(id)?.gameObject : GameObject.Find(who) ?? GameObject.FindGameObjectWithTag(who);
		return go ?? throw new ArgumentException("nothing is " + who);
	}

	static object Arg(string s)
	{
		// Order matters: "3" becomes an int, "2.5" a float and "1,2,3" a Vector3, because
		// NumberStyles.Float rejects commas. "1,2" stays a string.
		if (int.TryParse(s, out var i))
			return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f))
			return f;
		var v = s.Split(',');
		if (v.Length == 3 && v.All(x => float.TryParse(x, NumberStyles.Float, CultureInfo.InvariantCulture, out _)))
			return new Vector3(F(v[0]), F(v[1]), F(v[2]));
		return s;
	}

	/// <summary>
	/// Throws FormatException on bad text, which Run reports as "not done".
	/// </summary>
	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>The screen: each active object with its tag, position and what it shows.</summary>
	static void Show()
	{
		foreach (var g in Host.Objects.Where(o => o.activeSelf)) {
			// The tag is left out when it is "Untagged". The cast to Vector2 drops z.
			var s = g.name + (g.tag != "Untagged" ? " [" + g.tag + "]" : "") + " " + (Vector2)g.transform.position;
			if (g.GetComponent<Text>() is Text t && t.enabled && t.text != "")
				s += " text=\"" + t.text + "\"";
			if (g.GetComponent<SpriteRenderer>() is SpriteRenderer r && r.enabled)
				s += " sprite=" + r.sprite?.name + " color=" + r.color;
			if (g.GetComponent<Image>()?.sprite is Sprite sprite)
				s += " sprite=" + sprite.name;
			if (g.GetComponent<Animation>()?.lastPlayed is string clip)
				s += " anim=" + clip;
			// A sound is listed if it is playing or has ever played, and "playing" is added only
			// in the first case.
			if (g.GetComponent<AudioSource>() is AudioSource a && (a.isPlaying || a.lastPlayed != null))
				s += " sound=" + a.lastPlayed?.name + (a.isPlaying ? " playing" : "");
			if (g.GetComponent<MeshFilter>()?.mesh is Mesh m)
				s += " mesh=" + m.vertices.Length + " vertices";
			if (g.GetComponent<ParticleSystem>() is ParticleSystem ps && ps.isPlaying)
				s += " particle playing";
			if (g.GetComponent<Renderer>()?.material?.mainTexture is Texture tex)
				s += " texture=" + tex.name;
			// Format "0.##" prints at most two decimals, so 5 shows as "5" and 3.5 as "3.5".
			if (g.GetComponent<Camera>() is Camera c)
				s += $" size={c.orthographicSize:0.##}";
			Host.Output.WriteLine(s);
		}
	}
}
