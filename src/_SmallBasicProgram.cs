/*
 * Shows a credits screen. It sets up a black 800x550 graphics window with a background image and
 * loads localized strings from a language .dat file into the shared dat array. It then scrolls the
 * credit text upward until it passes y = -200, shows an end message box and hides the window.
 * gettextfromdat must run before any dat lookup.
 */
using Microsoft.SmallBasic.Library;

internal sealed class _SmallBasicProgram
{
	private static Primitive imagem;

	private static Primitive h;

	private static Primitive w;

	private static Primitive lang;

	private static Primitive dat;

	private static Primitive txt;

	private static Primitive x;

	private static Primitive y;

	private static Primitive i;

	private static Primitive ln;

	private static Primitive datline;

	private static Primitive nitem;

	private static Primitive index;

	private static Primitive max;

	private static Primitive nmenu;

	private static Primitive p;

	private static Primitive crlf;

	private static Primitive title;

	internal static void _Main()
	{
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		GraphicsWindow.Title = "Creditos";
		imagem = ImageList.LoadImage(Program.Directory + "/image/FundoTelaCarregamentoCreditos01.png");
		GraphicsWindow.DrawImage(imagem, 15.0, 15.0);
		h = 550.0;
		w = 800.0;
		GraphicsWindow.Height = h;
		GraphicsWindow.Width = w;
		GraphicsWindow.BackgroundColor = "Black";
		GraphicsWindow.BrushColor = "White";
		lang = "ja-JP";
		gettextfromdat();
		GraphicsWindow.Title = dat["credit"];
		txt = Shapes.AddText(dat["credit1"]);
		x = 150.0;
		// The text starts just below the 550-pixel window, so it enters from the bottom; 760
		// one-pixel steps at 50 ms take about 38 seconds.
		y = 560.0;
		while (true)
		{
			if (!(-200.0 < y))
			{
				break;
			}
			Shapes.Move(txt, x, y);
			y = y - 1.0;
			Program.Delay(50.0);
		}
		mensagem();
		TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}

	internal static void gettextfromdat()
	{
		// The loops below reuse the global i, so its value is saved here and restored at the end.
		Stack.PushValue("local", i);
		ln = 1.0;
		datline = File.ReadLine(Program.Directory + "/" + lang + ".dat", ln);
		while (true)
		{
			if (!(datline != ""))
			{
				break;
			}
			nitem = Array.GetItemCount(datline);
			index = Array.GetAllIndices(datline);
			i = 1.0;
			while (true)
			{
				if (!(i <= nitem))
				{
					break;
				}
				dat[index[i]] = datline[index[i]];
				if (max < index[i])
				{
					max = index[i];
				}
				// Each call replaces one "<br>", so this repeats until none remain.
				while (true)
				{
					if (!(Text.IsSubText(dat[index[i]], "<br>")))
					{
						break;
					}
					language_replacebreak();
				}
				i = i + 1.0;
			}
			ln = ln + 1.0;
			datline = File.ReadLine(Program.Directory + "/" + lang + ".dat", ln);
		}
		// nmenu ends as the highest N from 1 to 10 with a "menuN" key.
		i = 1.0;
		while (true)
		{
			if (!(i <= 10.0))
			{
				break;
			}
			if (Array.ContainsIndex(dat, "menu" + i))
			{
				nmenu = i;
			}
			i = i + 1.0;
		}
		i = Stack.PopValue("local");
	}

	internal static void language_replacebreak()
	{
		p = Text.GetIndexOf(dat[index[i]], "<br>");
		crlf = Text.GetCharacter(13.0) + Text.GetCharacter(10.0);
		// p is 0 when the marker is not found; for "a<br>b", p = 2, giving "a" + CRLF + the text
		// from position 6, "b".
		if (0.0 < p)
		{
			dat[index[i]] = Text.GetSubText(dat[index[i]], 1.0, p - 1.0) + crlf + Text.GetSubTextToEnd(dat[index[i]], p + 4.0);
		}
	}

	internal static void mensagem()
	{
		title = dat["end"];
		txt = dat["end1"];
		GraphicsWindow.ShowMessage(txt, title);
		GraphicsWindow.Hide();
	}
}
