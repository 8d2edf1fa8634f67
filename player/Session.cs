// The player as a library: a Session starts the game on a scene and runs typed commands, one a
// line, returning what they print (the game's log lines included). Program.cs reads the commands
// from standard input or a file; the tests drive a Session in-process.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace Player
{
	/// <summary>
	/// Holds one game run: a single buffer collects both the game's log lines and each command's
	/// replies, and every public call (Start, Run, Quit) empties it into its return value, so
	/// output never leaks from one command into the next.
	/// </summary>
	public class Session : IDisposable
	{
		/// <summary>
		/// The text printed by the "help" command and, in Program.cs, after the usage line; the
		/// command switch in Run has to match it by hand.
		/// </summary>
		public const string Help =
@"Commands (one a line; '#' starts a comment):
  call OBJECT COMPONENT.METHOD [ARGS...]  call a public method of a component of the object, as a
                             Button's onClick does, then run one frame; COMPONENT.member.METHOD
                             reaches further (call PlayButton Button.onClick.Invoke); quote names
                             with spaces; OBJECT may be a path a/b
  gui LABEL                  press the OnGUI button with that label (or an unlabelled button under
                             a label with that text) in the next frame
  tap X Y                    touch the screen point (pixels, origin bottom left; screen 1280x720):
                             down one frame, up the next (two frames run)
  drag X1 Y1 X2 Y2 [FRAMES]  swipe from one point to another
  wait SECONDS               run the game for that much game time (30 frames a second)
  live SECONDS               run the game at the pace of the wall clock (a frame each 1/30 s), so
                             that the server's answers come while the game waits, as on a phone
  frames N                   run N frames
  texts                      the texts on screen (not empty): active Text/TextMesh/InputField not under a
                             disabled Canvas, OnGUI labels and buttons
  prefs                      the PlayerPrefs, plain and obscured
  field TYPE.FIELD[.MORE]    a static field, or the field of the first live component of that type
  field OBJECT TYPE.FIELD    a field of a component on the named object
  scene [all]                the loaded scenes and the active objects (all: inactive ones too)
  load SCENE                 load a scene (as SceneManager.LoadScene), then run one frame
  pause | resume             send OnApplicationPause(true/false)
  exceptions                 the game exceptions caught so far
  quit                       OnApplicationQuit, save the prefs, stop
  help                       this list";

		/// <summary>
		/// Shared by OnLog and Say, in the order things happen, so a command's reply comes after
		/// the log lines its frames produced.
		/// </summary>
		readonly StringBuilder m_Out = new StringBuilder();
		/// <summary>
		/// Set only by Quit and cleared by Start; once it is set, Run answers every non-empty
		/// command with a fixed notice.
		/// </summary>
		bool m_Quit;

		public bool HasQuit
		{
			get { return m_Quit; }
		}

		public Session()
		{
			// Routes logs into this session's buffer instead of the console while the session is
			// alive; Dispose switches the console back on.
			Engine.LogToConsole = false;
			Engine.LogReceived += OnLog;
		}

		/// <summary>
		/// Writes lines such as "[warning] text", one per entry; Program's --quiet filter drops
		/// lines by exactly these "[kind]" prefixes.
		/// </summary>
		void OnLog(string kind, string text)
		{
			m_Out.Append('[').Append(kind).Append("] ").Append(text).Append('\n');
		}

		/// <summary>
		/// Unsubscribes so that a disposed session no longer collects logs; without it the static
		/// event would keep this session alive and keep filling its buffer.
		/// </summary>
		public void Dispose()
		{
			Engine.LogReceived -= OnLog;
			Engine.LogToConsole = true;
		}

		/// <summary>
		/// Empties the buffer and drops the trailing newlines, so a reply of two Say lines comes
		/// back as "a\nb" with no blank line at the end.
		/// </summary>
		string Take()
		{
			string s = m_Out.ToString();
			m_Out.Clear();
			return s.TrimEnd('\n');
		}

		void Say(string line)
		{
			m_Out.Append(line).Append('\n');
		}

		/// <summary>Resets the engine, registers the scene table, loads the scene and runs its first frame.</summary>
		public string Start(string scene = "Start")
		{
			// A second Start on the same Session begins from a reset engine, and clearing m_Quit
			// lets a quit session be started again.
			Engine.Reset();
			m_Quit = false;
			Scenes.Register();
			// An unknown scene is only reported, not refused; the load and first frame still run.
			if (!Engine.HasScene(scene))
				Say("(scene '" + scene + "' is not in the table: it loads empty)");
			Engine.LoadScene(scene);
			Engine.Step();
			Say("started on " + scene);
			return Take();
		}

		/// <summary>Runs one command line and returns its output.</summary>
		public string Run(string line)
		{
			// Blank lines and '#' comments return "" even after quit, so trailing comments in a
			// command file print nothing.
			line = (line ?? "").Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				return "";
			if (m_Quit)
				return "(the session has quit)";
			List<string> args = Split(line);
			// Only the command word is lowercased; names and values in the arguments keep their
			// case.
			string cmd = args[0].ToLowerInvariant();
			args.RemoveAt(0);
			try
			{
				switch (cmd)
				{
					case "help": Say(Help); break;
					case "call": Call(args); break;
					// Takes the label from the raw line after the three-letter command rather than
					// from args, so a label with several spaces keeps them; surrounding quotes are
					// stripped.
					case "gui": Gui(line.Substring(3).Trim().Trim('"')); break;
					case "tap": Tap(args); break;
					case "drag": Drag(args); break;
					case "wait": Wait(args); break;
					case "live": Live(args); break;
					case "frames": Engine.RunFrames(Int(args, 0)); Say(Now()); break;
					case "texts": Texts(); break;
					case "prefs": Prefs(); break;
					case "field": Field(args); break;
					case "scene": SceneCmd(args.Count > 0 && args[0] == "all"); break;
					case "load":
						Need(args, 1);
						// Goes through SceneManager as the game does, then runs one frame so the
						// new scene's objects have started before the next command.
						SceneManager.LoadScene(args[0]);
						Engine.Step();
						Say("loaded " + args[0]);
						break;
					case "pause": Engine.Pause(true); Say("paused"); break;
					case "resume": Engine.Pause(false); Say("resumed"); break;
					case "exceptions":
						foreach (Exception e in Engine.Exceptions)
							Say(e.GetType().Name + ": " + e.Message);
						Say(Engine.Exceptions.Count + " exception(s)");
						break;
					case "quit": Quit(); break;
					default: Say("unknown command '" + cmd + "' (help lists them)"); break;
				}
			}
			catch (CommandError e)
			{
				Say("error: " + e.Message);
			}
			catch (Exception e)
			{
				// Exceptions thrown inside a reflected call arrive wrapped, so the game's own
				// exception is the one reported.
				if (e is TargetInvocationException && e.InnerException != null)
					e = e.InnerException;
				Say("error: " + e.GetType().Name + ": " + e.Message);
			}
			return Take();
		}

		/// <summary>OnApplicationQuit and a prefs save (once).</summary>
		public string Quit()
		{
			// Program calls Quit after its read loop even when a "quit" command already ran, so
			// the second call only returns whatever is left in the buffer.
			if (!m_Quit)
			{
				Engine.Quit();
				m_Quit = true;
				Say("quit");
			}
			return Take();
		}

		// ---- commands ----

		void Call(List<string> args)
		{
			Need(args, 2);
			GameObject go = FindObject(args[0]);
			// COMPONENT.METHOD, or COMPONENT.member.METHOD (e.g. Button.onClick.Invoke).
			string[] parts = args[1].Split('.');
			// A trailing dot, as in "Button.", leaves an empty method name and is refused here.
			if (parts.Length < 2 || parts[parts.Length - 1].Length == 0)
				throw new CommandError("expected COMPONENT.METHOD, got " + args[1]);
			Component comp = FindComponent(go, parts[0]);
			// For "Button.onClick.Invoke" the parts are [Button, onClick, Invoke]: Follow reads
			// onClick from the Button and Invoke is looked up on that value; with two parts the
			// component itself is the target.
			object target = parts.Length > 2 ? Follow(comp, parts.Take(parts.Length - 1).ToArray(), 1) : comp;
			if (target == null)
				throw new CommandError(string.Join(".", parts, 0, parts.Length - 1) + " is null");
			string name = parts[parts.Length - 1];
			List<string> values = args.GetRange(2, args.Count - 2);
			MethodInfo method = null;
			object[] converted = null;
			string lastError = "no public method " + name + " with " + values.Count + " argument(s) on " + target.GetType().Name;
			// Overloads are tried in reflection order and the first whose arity fits and whose
			// arguments all convert wins; a failed conversion is kept as the message to report if
			// none fits.
			foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
			{
				if (m.Name != name || m.IsGenericMethodDefinition)
					continue;
				ParameterInfo[] ps = m.GetParameters();
				// With values ["3"] a method (int a, bool b = false) qualifies: at most two values
				// and at least one required; b takes its declared default.
				if (values.Count > ps.Length || values.Count < ps.Count(p => !p.IsOptional))
					continue;
				try
				{
					converted = new object[ps.Length];
					for (int i = 0; i < ps.Length; i++)
						converted[i] = i < values.Count ? Convert(values[i], ps[i].ParameterType) : ps[i].DefaultValue;
					method = m;
					break;
				}
				catch (CommandError e)
				{
					lastError = e.Message;
				}
			}
			if (method == null)
				throw new CommandError(lastError);
			object result;
			try
			{
				// Static methods found by name on the target type are invoked without an instance.
				result = method.Invoke(method.IsStatic ? null : target, converted);
			}
			catch (TargetInvocationException e)
			{
				// An exception from the game's method is recorded and logged like one thrown in a
				// frame, and the command still reports the call and steps a frame instead of
				// failing.
				Engine.Exceptions.Add(e.InnerException);
				Debug.LogException(e.InnerException);
				result = null;
			}
			Say("called " + go.name + " " + args[1] + (method.ReturnType == typeof(void) ? "" : " -> " + Format(result)));
			Engine.Step();
		}

		void Gui(string label)
		{
			if (label.Length == 0)
				throw new CommandError("gui LABEL");
			// The press is queued for the next frame; GuiPressDone then tells whether that frame
			// actually drew the button.
			if (!Engine.PressGuiButton(label))
			{
				Say("no OnGUI button '" + label + "' in the last frame");
				return;
			}
			Engine.Step();
			Say(Engine.GuiPressDone ? "pressed '" + label + "'" : "the button '" + label + "' was not drawn this frame");
		}

		void Tap(List<string> args)
		{
			Need(args, 2);
			Engine.Tap(Float(args, 0), Float(args, 1));
			// Two frames: the touch goes down in the first and comes up in the second.
			Engine.RunFrames(2);
			Say("tapped " + args[0] + " " + args[1]);
		}

		void Drag(List<string> args)
		{
			Need(args, 4);
			// With the default of 10 frames, 12 frames run in all.
			int frames = args.Count > 4 ? Int(args, 4) : 10;
			Engine.Drag(Float(args, 0), Float(args, 1), Float(args, 2), Float(args, 3), frames);
			Engine.RunFrames(frames + 2);
			Say("dragged");
		}

		void Wait(List<string> args)
		{
			Need(args, 1);
			Engine.RunSeconds(Float(args, 0));
			Say(Now());
		}

		void Live(List<string> args)
		{
			Need(args, 1);
			// 1.5 seconds gives 45 frames; for frame 3 the target is 100 ms from the start, so if
			// 60 ms have elapsed it sleeps 40, and a slow frame simply runs late without sleeping.
			int frames = (int)Math.Round(Float(args, 0) * 30);
			System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
			for (int i = 1; i <= frames; i++)
			{
				Engine.Step();
				// The long multiplication keeps the target computed in milliseconds from the
				// start, so rounding does not pile up from frame to frame.
				int ahead = (int)(i * 1000L / 30 - clock.ElapsedMilliseconds);
				if (ahead > 0)
					System.Threading.Thread.Sleep(ahead);
			}
			Say(Now());
		}

		static string Now()
		{
			return "frame " + Time.frameCount + ", time " + Time.time.ToString("0.###", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Matched by name along the base chain, so subclasses of these types count as text too.
		/// </summary>
		static readonly string[] TextTypes = { "Text", "TextMesh", "InputField", "TextMeshPro", "TextMeshProUGUI", "TMP_Text", "TMP_InputField" };

		void Texts()
		{
			int n = 0;
			foreach (GameObject go in Engine.SceneObjects())
			{
				// Objects inactive in the hierarchy, or under a disabled Canvas, are skipped
				// before any of their components are read.
				if (!go.activeInHierarchy || UnderDisabledCanvas(go))
					continue;
				foreach (Component c in go.GetComponents<Component>())
				{
					if (!IsTextType(c.GetType()))
						continue;
					Behaviour b = c as Behaviour;
					if (b != null && !b.enabled)
						continue;
					// Reads a "text" field or property by reflection; a null or non-string value
					// is skipped like an empty one.
					object text = GetMember(c, "text");
					if (string.IsNullOrEmpty(text as string))
						continue;
					Say(PathOf(go) + ": " + Format(text));
					n++;
				}
			}
			// OnGUI entries of the last frame: textures are left out, and buttons are listed even
			// without a label.
			foreach (GuiEntry e in Engine.LastGui)
				if (e.Kind != "texture" && (e.Text.Length > 0 || e.Kind == "button"))
				{
					Say("[gui " + e.Kind + "] " + (e.Text.Length > 0 ? e.Text : "(no label)"));
					n++;
				}
			if (n == 0)
				Say("(no texts)");
		}

		/// <summary>A disabled Canvas (on the object or a parent) draws nothing under it.</summary>
		static bool UnderDisabledCanvas(GameObject go)
		{
			// Walks from the object itself up to the root; one disabled Canvas anywhere on that
			// chain hides the whole subtree.
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				Canvas c = t.GetComponent<Canvas>();
				if (c != null && !c.enabled)
					return true;
			}
			return false;
		}

		static bool IsTextType(Type t)
		{
			for (; t != null; t = t.BaseType)
				if (Array.IndexOf(TextTypes, t.Name) >= 0)
					return true;
			return false;
		}

		void Prefs()
		{
			foreach (string space in new[] { PlayerPrefsStore.Plain, PlayerPrefsStore.Obscured })
			{
				Say(space + ":");
				foreach (KeyValuePair<string, object> e in PlayerPrefsStore.Entries(space))
					Say("  " + e.Key + " = " + Format(e.Value));
			}
		}

		void Field(List<string> args)
		{
			Need(args, 1);
			object value;
			// Two forms: "OBJECT TYPE.path" reads from that object's component, while "TYPE.path"
			// tries a static member first and then the first live component of the type.
			if (args.Count >= 2)
			{
				GameObject go = FindObject(args[0]);
				string[] path = args[1].Split('.');
				Component c = FindComponent(go, path[0]);
				value = Follow(c, path, 1);
			}
			else
			{
				string[] path = args[0].Split('.');
				if (path.Length < 2)
					throw new CommandError("field TYPE.FIELD or field OBJECT TYPE.FIELD");
				Type t = FindType(path[0]);
				if (t == null)
					throw new CommandError("no type " + path[0]);
				MemberInfo sm = FindMember(t, Bare(path[1]), true);
				if (sm != null)
					value = Follow(null, path, 1, t);
				else
				{
					// Used only when the type has no static member of that name; an active
					// component is preferred over an inactive one.
					Object live = LiveComponent(t);
					if (live == null)
						throw new CommandError("no static " + path[1] + " on " + t.Name + " and no live " + t.Name);
					value = Follow(live, path, 1);
				}
			}
			// The label is the path as typed, so "field Main.score" prints "Main.score = ...".
			Say(args[args.Count - 1] + " = " + Format(value));
		}

		void SceneCmd(bool all)
		{
			Say("scenes: " + string.Join(", ", Engine.LoadedScenes) + "   (" + Now() + ")");
			foreach (GameObject go in Engine.SceneObjects())
				if (go.transform.parent == null)
				{
					// Inactive roots are left out unless "all" is given, and so is the whole
					// subtree under them.
					if (!all && !go.activeSelf)
						continue;
					// The scene name is printed only on root lines.
					string scene = Engine.SceneOf(go);
					Print(go, 1, all, scene);
				}
		}

		void Print(GameObject go, int depth, bool all, string scene)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(new string(' ', depth * 2)).Append(go.name);
			if (go.tag != "Untagged")
				sb.Append(" [tag ").Append(go.tag).Append(']');
			if (go.layer != 0)
				sb.Append(" [layer ").Append(go.layer).Append(']');
			if (!go.activeSelf)
				sb.Append(" (inactive)");
			if (scene != null && depth == 1)
				sb.Append("  {").Append(scene).Append('}');
			List<string> comps = new List<string>();
			foreach (Component c in go.GetComponents<Component>())
				if (!(c is Transform) || c.GetType() != typeof(Transform))
					comps.Add(c.GetType().Name + (c is Behaviour && !((Behaviour)c).enabled ? " (disabled)" : ""));
			if (comps.Count > 0)
				sb.Append(": ").Append(string.Join(", ", comps));
			Say(sb.ToString());
			foreach (Transform child in go.transform)
				if (all || child.gameObject.activeSelf)
					Print(child.gameObject, depth + 1, all, null);
		}

		// ---- lookups ----

		static GameObject FindObject(string name)
		{
			GameObject inactive = null;
			foreach (GameObject go in Engine.SceneObjects())
			{
				// A name with '/' also matches a full path or its tail: "Canvas/Play" matches
				// "UI/Canvas/Play"; a bare name matches only the object's own name.
				if (go.name != name && !(name.Contains("/") && (PathOf(go) == name || PathOf(go).EndsWith("/" + name))))
					continue;
				// The first active match wins; an inactive one is returned only when no active one
				// exists.
				if (go.activeInHierarchy)
					return go;
				if (inactive == null)
					inactive = go;
			}
			if (inactive == null)
				throw new CommandError("no object " + name);
			return inactive;
		}

		static Component FindComponent(GameObject go, string typeName)
		{
			// Base types count as well, so "Behaviour" picks the first component deriving from
			// Behaviour, in component order.
			foreach (Component c in go.GetComponents<Component>())
				for (Type t = c.GetType(); t != null; t = t.BaseType)
					if (t.Name == typeName || t.FullName == typeName)
						return c;
			throw new CommandError("no component " + typeName + " on " + go.name);
		}

		static Object LiveComponent(Type t)
		{
			Object inactive = null;
			foreach (GameObject go in Engine.SceneObjects())
				foreach (Component c in go.GetComponents<Component>())
					if (t.IsInstanceOfType(c))
					{
						if (go.activeInHierarchy)
							return c;
						if (inactive == null)
							inactive = c;
					}
			return inactive;
		}

		static Type FindType(string name)
		{
			// The game's assemblies are searched first, so a game type shadows a same-named type
			// elsewhere.
			Assembly[] order = { typeof(Scenes).Assembly, typeof(LoadManager).Assembly };
			IEnumerable<Assembly> all = order.Concat(AppDomain.CurrentDomain.GetAssemblies().Except(order));
			foreach (Assembly a in all)
			{
				Type[] types;
				try
				{
					types = a.GetTypes();
				}
				catch (ReflectionTypeLoadException e)
				{
					// Keeps the types that did load from an assembly that fails to load in full.
					types = e.Types.Where(t => t != null).ToArray();
				}
				foreach (Type t in types)
					if (t.FullName == name || (t.Name == name && !t.IsNested))
						return t;
			}
			return null;
		}

		const BindingFlags AnyMember = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;

		static MemberInfo FindMember(Type t, string name, bool staticOnly)
		{
			// DeclaredOnly on each base type in turn also finds private members declared in base
			// classes, which a single lookup on the derived type would miss; at each level a field
			// beats a property, and indexers are skipped.
			for (Type k = t; k != null; k = k.BaseType)
			{
				BindingFlags f = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly | (staticOnly ? 0 : BindingFlags.Instance);
				FieldInfo fi = k.GetField(name, f);
				if (fi != null)
					return fi;
				PropertyInfo pi = k.GetProperty(name, f);
				if (pi != null && pi.GetIndexParameters().Length == 0)
					return pi;
			}
			return null;
		}

		/// <summary>
		/// "items[2][0]" gives "items".
		/// </summary>
		static string Bare(string part)
		{
			int i = part.IndexOf('[');
			return i < 0 ? part : part.Substring(0, i);
		}

		/// <summary>Follows path[start..] (members, with optional [index]) from obj (or a static type).</summary>
		static object Follow(object obj, string[] path, int start, Type staticType = null)
		{
			object cur = obj;
			Type type = staticType;
			// After the first step the static type is dropped, so a null value in the middle of
			// the path stops the walk with "... is null".
			for (int i = start; i < path.Length; i++)
			{
				string part = path[i];
				string name = Bare(part);
				Type t = cur != null ? cur.GetType() : type;
				if (t == null)
					throw new CommandError(string.Join(".", path, 0, i) + " is null");
				MemberInfo m = FindMember(t, name, cur == null);
				if (m == null)
					throw new CommandError("no member " + name + " on " + t.Name);
				cur = m is FieldInfo ? ((FieldInfo)m).GetValue(cur) : ((PropertyInfo)m).GetValue(cur);
				type = null;
				int open = part.IndexOf('[');
				// Each bracket pair indexes the current value in turn: "grid[1][2]" reads grid,
				// then item 1, then item 2 of that.
				while (open >= 0)
				{
					int close = part.IndexOf(']', open);
					int index = int.Parse(part.Substring(open + 1, close - open - 1), CultureInfo.InvariantCulture);
					IList list = cur as IList;
					if (list == null)
						throw new CommandError(name + " is not a list");
					cur = list[index];
					open = part.IndexOf('[', close);
				}
			}
			return cur;
		}

		static object GetMember(object o, string name)
		{
			MemberInfo m = FindMember(o.GetType(), name, false);
			if (m == null)
				return null;
			return m is FieldInfo ? ((FieldInfo)m).GetValue(o) : ((PropertyInfo)m).GetValue(o);
		}

		static string PathOf(GameObject go)
		{
			string p = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent)
				p = t.name + "/" + p;
			return p;
		}

		// ---- values ----

		static object Convert(string s, Type t)
		{
			try
			{
				if (t == typeof(string))
					return s;
				// The word null is accepted only for reference types; string parameters receive it
				// literally.
				if (s == "null" && !t.IsValueType)
					return null;
				if (t == typeof(bool))
					return bool.Parse(s);
				if (t.IsEnum)
					return Enum.Parse(t, s, true);
				// Object and component arguments are looked up by name or path like OBJECT, so a
				// missing one becomes a CommandError and the next overload is tried.
				if (t == typeof(GameObject))
					return FindObject(s);
				if (typeof(Component).IsAssignableFrom(t))
				{
					Component c = FindObject(s).GetComponent(t);
					if (c == null)
						throw new CommandError("no " + t.Name + " on " + s);
					return c;
				}
				if (t.IsPrimitive || t == typeof(decimal))
					return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				throw new CommandError("'" + s + "' is not a " + t.Name);
			}
			catch (ArgumentException)
			{
				throw new CommandError("'" + s + "' is not a " + t.Name);
			}
			throw new CommandError("cannot give a " + t.Name + " from the command line");
		}

		public static string Format(object v)
		{
			// Checked before null because a destroyed Unity object is still a reference but tests
			// false, and it is reported with its type.
			if (v is Object)
			{
				Object o = (Object)v;
				return o ? o.name + " (" + o.GetType().Name + ")" : "null (destroyed " + v.GetType().Name + ")";
			}
			if (v == null)
				return "null";
			// Strings are handled before IEnumerable, so they are quoted rather than listed
			// character by character.
			if (v is string)
				return "\"" + v + "\"";
			if (v is float)
				return ((float)v).ToString("R", CultureInfo.InvariantCulture);
			if (v is double)
				return ((double)v).ToString("R", CultureInfo.InvariantCulture);
			if (v is bool)
				return (bool)v ? "true" : "false";
			if (v is IFormattable && v.GetType().IsPrimitive)
				return ((IFormattable)v).ToString(null, CultureInfo.InvariantCulture);
			IEnumerable seq = v as IEnumerable;
			if (seq != null)
			{
				List<string> items = new List<string>();
				int count = 0;
				foreach (object e in seq)
				{
					// All items are counted but only the first 50 are formatted: 120 items print
					// 50 and then ", ... (120)".
					if (count++ < 50)
						items.Add(Format(e));
				}
				return "[" + string.Join(", ", items) + (count > 50 ? ", ... (" + count + ")" : "") + "]";
			}
			return v.ToString();
		}

		// ---- parsing ----

		static List<string> Split(string line)
		{
			List<string> parts = new List<string>();
			StringBuilder cur = new StringBuilder();
			bool quoted = false, any = false;
			foreach (char ch in line)
			{
				// Quotes toggle grouping and mark a token as present, so "" gives an empty
				// argument and a"b c"d gives "ab cd".
				if (ch == '"')
				{
					quoted = !quoted;
					any = true;
				}
				else if (char.IsWhiteSpace(ch) && !quoted)
				{
					if (any)
						parts.Add(cur.ToString());
					cur.Clear();
					any = false;
				}
				else
				{
					cur.Append(ch);
					any = true;
				}
			}
			if (any)
				parts.Add(cur.ToString());
			return parts;
		}

		static void Need(List<string> args, int n)
		{
			if (args.Count < n)
				throw new CommandError("missing arguments (help lists the commands)");
		}

		/// <summary>
		/// Callers check the argument count with Need first; numbers use the invariant culture, so
		/// "1.5" parses whatever the machine's locale.
		/// </summary>
		static float Float(List<string> args, int i)
		{
			float f;
			if (!float.TryParse(args[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
				throw new CommandError("'" + args[i] + "' is not a number");
			return f;
		}

		static int Int(List<string> args, int i)
		{
			Need(args, i + 1);
			int n;
			if (!int.TryParse(args[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
				throw new CommandError("'" + args[i] + "' is not a whole number");
			return n;
		}

		/// <summary>
		/// Thrown for mistakes in the command line; Run prints it as "error: " and its message.
		/// </summary>
		sealed class CommandError : Exception
		{
			public CommandError(string message) : base(message)
			{
			}
		}
	}
}
