/*
 * Starts the program's Main on a background thread, waits up to nine seconds for its window to
 * open, and runs each test on that window's thread through Invoke. The tests call the program's
 * tick handler and simulate key presses, then read the shape positions back.
 */
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static _SmallBasicProgram;
using static Microsoft.SmallBasic.Library.Shapes;

public class ArabaTests
{
	static readonly Form window = Start();

	static Form Start()
	{
		new Thread(Main) { IsBackground = true }.Start();
		SpinWait.SpinUntil(() => Application.OpenForms.Count > 0, 9000);
		return Application.OpenForms[0];
	}

	static void Press(Keys key)
	{
		// OnKeyDown is protected, so it is reached by reflection. Each call fires the stub's
		// KeyDown event, which records LastKey and runs the program's handler. The twelve repeats
		// push the car far enough for the asserts to expect it held at the road limits of -125 and
		// 125.
		for (int i = 0; i < 12; i++)
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(window, new object[] { new KeyEventArgs(key) });
	}

	[Fact]
	public void TickMovesAndResetsLinesAndStone() => window.Invoke((MethodInvoker)delegate
	{
		Move(çizgi1, 290, 390);
		Move(taş, 0, 150);
		tiktok();
		Assert.Equal((395.0, 155.0), (GetTop(çizgi1), GetTop(taş)));
		tiktok();
		Assert.Equal((-195.0, -345.0), (GetTop(çizgi1), GetTop(taş)));
		Assert.InRange(GetLeft(taş), -249, 0);
	});

	[Fact]
	public void ArrowKeysMoveCarWithinRoad() => window.Invoke((MethodInvoker)delegate
	{
		double top = GetTop(araba);
		Press(Keys.Up);
		Assert.Equal(top - 60, GetTop(araba));
		Press(Keys.Down);
		Assert.Equal(top, GetTop(araba));
		Press(Keys.Left);
		Assert.Equal(-125, GetLeft(araba));
		Press(Keys.Right);
		Assert.Equal(125, GetLeft(araba));
	});
}
