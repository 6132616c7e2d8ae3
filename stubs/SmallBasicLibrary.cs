// Stands in for the Small Basic library, with only what _SmallBasicProgram.cs calls. Its window is
// not drawn: each call on it is written as one line to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.SmallBasic.Library
{
	// Text, read as a number or as an array of "key=value;" entries.
	public struct Primitive
	{
		private string text;

		public Primitive this[string key]
		{
			get => Entries(this).TryGetValue(key, out var value) ? value : "";
			set
			{
				var entries = Entries(this);
				entries[key] = value;
				text = string.Concat(entries.Select(entry => entry.Key + "=" + entry.Value + ";"));
			}
		}

		internal static Dictionary<string, string> Entries(string array)
		{
			var entries = new Dictionary<string, string>();
			foreach (var pair in array.Split(';').Select(entry => entry.Split('=', 2)).Where(pair => pair.Length == 2))
			{
				entries[pair[0]] = pair[1];
			}
			return entries;
		}

		public static implicit operator Primitive(string text) => new Primitive { text = text };

		public static implicit operator Primitive(double number) => number.ToString(CultureInfo.InvariantCulture);

		public static implicit operator string(Primitive primitive) => primitive.text ?? "";

		public static implicit operator double(Primitive primitive) => double.TryParse(primitive.text, NumberStyles.Float, CultureInfo.InvariantCulture, out var number) ? number : 0.0;

		public override string ToString() => this;
	}

	public static class Array
	{
		public static double GetItemCount(string array) => Primitive.Entries(array).Count;

		public static Primitive GetAllIndices(string array) => string.Concat(Primitive.Entries(array).Keys.Select((key, n) => (n + 1) + "=" + key + ";"));

		public static bool ContainsIndex(string array, string index) => Primitive.Entries(array).ContainsKey(index);
	}

	public static class Text
	{
		public static bool IsSubText(string text, string subText) => text.Contains(subText);

		public static double GetIndexOf(string text, string subText) => text.IndexOf(subText, StringComparison.Ordinal) + 1;

		public static string GetCharacter(double characterCode) => ((char)characterCode).ToString();

		public static string GetSubText(string text, double start, double length) => text.Substring((int)start - 1, (int)length);

		public static string GetSubTextToEnd(string text, double start) => text.Substring((int)start - 1);
	}

	public static class Stack
	{
		private static readonly Dictionary<string, Stack<Primitive>> stacks = new();

		public static void PushValue(string stackName, Primitive value)
		{
			stacks.TryAdd(stackName, new Stack<Primitive>());
			stacks[stackName].Push(value);
		}

		public static Primitive PopValue(string stackName) => stacks[stackName].Pop();
	}

	public static class File
	{
		public static string ReadLine(string filePath, double lineNumber)
		{
			var lines = System.IO.File.ReadAllLines(filePath);
			return lineNumber <= lines.Length ? lines[(int)lineNumber - 1] : "";
		}
	}

	public static class Program
	{
		public static string Directory => System.IO.Path.TrimEndingDirectorySeparator(AppContext.BaseDirectory);

		public static void Delay(double milliseconds) => System.Threading.Thread.Sleep((int)milliseconds);
	}

	public static class ImageList
	{
		public static string LoadImage(string imagePath)
		{
			Console.WriteLine("LoadImage " + imagePath);
			return imagePath;
		}
	}

	public static class GraphicsWindow
	{
		public static string Title { set => Console.WriteLine("Title " + value); }

		/// <summary>
		/// Plain fields here, so setting them resizes no window, unlike Small Basic, where these
		/// properties set the window's size.
		/// </summary>
		public static double Height, Width;

		public static string BackgroundColor, BrushColor;

		public static void DrawImage(string imageName, Primitive x, Primitive y) => Console.WriteLine($"DrawImage {imageName} {x} {y}");

		public static void ShowMessage(string text, string title) => Console.WriteLine($"ShowMessage {title}: {text}");

		public static void Hide() => Console.WriteLine("Hide");
	}

	public static class Shapes
	{
		private static int count;

		public static string AddText(string text)
		{
			var name = "Text" + ++count;
			Console.WriteLine($"AddText {name} {text}");
			return name;
		}

		public static void Move(string shapeName, Primitive x, Primitive y) => Console.WriteLine($"Move {shapeName} {x} {y}");
	}

	public static class TextWindow
	{
		/// <summary>
		/// Returns at once here, while Small Basic waits for a key press when its text window is
		/// visible.
		/// </summary>
		public static void PauseIfVisible()
		{
		}
	}
}

namespace Microsoft.SmallBasic.Library.Internal
{
	public static class SmallBasicApplication
	{
		public static void BeginProgram()
		{
		}

		public static void EndProgram()
		{
		}
	}
}
