/*
 * Runs the whole program with standard output captured. It then checks the stub's printed calls:
 * the title, the first text lines joined by CRLF with no <br> left, and the closing move, message
 * and Hide.
 */
using System;
using System.IO;
using Xunit;

public class CreditsTests
{
	[Fact]
	public void ScrollsTheCreditsFromTheLanguageFileThenShowsTheClosingMessage()
	{
		var output = new StringWriter();
		// The stubs print each call through Console, so this capture records them.
		Console.SetOut(output);
		_SmallBasicProgram._Main();
		var printed = output.ToString();
		Assert.True(File.Exists(AppContext.BaseDirectory + "image/FundoTelaCarregamentoCreditos01.png"));
		Assert.Contains("\nTitle クレジット\nAddText Text1 スタッフ\r\n\r\n企画\r\nプログラム\r\n", printed);
		Assert.DoesNotContain("<br>", printed);
		Assert.EndsWith("\nMove Text1 150 -199\nShowMessage おわり: ご覧いただき、ありがとうございました。\nHide\n", printed);
	}
}
