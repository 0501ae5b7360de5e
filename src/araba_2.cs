/*
 * Draws a top-down driving scene: a black road with four white lane dashes, a car image and a rock
 * image. A 20 ms timer runs tiktok, which scrolls the dashes and the rock down by ilerleme pixels
 * and sends them back to the top once they pass a limit. The arrow keys move the car through
 * tuşabasıldı, and releasing any key resets the car's rotation.
 */
using Microsoft.SmallBasic;
using Microsoft.SmallBasic.Library;

internal sealed class _SmallBasicProgram
{
    static Primitive asfaltyol;

    internal static Primitive çizgi1;
    static Primitive çizgi2;
    static Primitive çizgi3;
    static Primitive çizgi4;

    static Primitive adres;
    internal static Primitive araba;

    static Primitive ilerleme;

    static Primitive taş_adres;
    internal static Primitive taş;

    internal static void Main()
    {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();

        GraphicsWindow.Width = 600.0;
		GraphicsWindow.Height = 400.0;
		GraphicsWindow.BackgroundColor = "Green";
		GraphicsWindow.BrushColor = "Black";
		// The road is 300 pixels wide and spans the window's full 400-pixel height, starting at x
		// = 150.
		asfaltyol = Shapes.AddRectangle(300.0, 400.0);
		Shapes.Move(asfaltyol, 150.0, 0.0);
		GraphicsWindow.BrushColor = "White";
		// The four dashes start 150 pixels apart, and the first one begins partly above the
		// window.
		çizgi1 = Shapes.AddRectangle(20.0, 100.0);
		Shapes.Move(çizgi1, 290.0, -75.0);
		çizgi2 = Shapes.AddRectangle(20.0, 100.0);
		Shapes.Move(çizgi2, 290.0, 75.0);
		çizgi3 = Shapes.AddRectangle(20.0, 100.0);
		Shapes.Move(çizgi3, 290.0, 225.0);
		çizgi4 = Shapes.AddRectangle(20.0, 100.0);
		Shapes.Move(çizgi4, 290.0, 375.0);
		adres = "mor-araba.png";
		araba = Shapes.AddImage(adres);
		Shapes.Zoom(araba, 0.1, 0.1);
		Shapes.Move(araba, Shapes.GetLeft(araba) - 75.0, Shapes.GetTop(araba) - 320.0);
		Timer.Interval = 20.0;
		Timer.Tick += tiktok;
		// Each tick and each key step moves things by this many pixels.
		ilerleme = 5.0;
		taş_adres = "taş.png";
		taş = Shapes.AddImage(taş_adres);
		Shapes.Zoom(taş, 0.1, 0.1);
		// GetRandomNumber(250) gives 1 to 250, so the rock's left edge starts between -249 and 0.
		Shapes.Move(taş, -250.0 + Math.GetRandomNumber(250.0), -350.0);
		GraphicsWindow.KeyDown += tuşabasıldı;
		GraphicsWindow.KeyUp += tuşbırakıldı;
		TextWindow.PauseIfVisible();

        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }

    internal static void tiktok()
    {
        Shapes.Move(çizgi1, Shapes.GetLeft(çizgi1), Shapes.GetTop(çizgi1) + ilerleme);
		Shapes.Move(çizgi2, Shapes.GetLeft(çizgi2), Shapes.GetTop(çizgi2) + ilerleme);
		Shapes.Move(çizgi3, Shapes.GetLeft(çizgi3), Shapes.GetTop(çizgi3) + ilerleme);
		Shapes.Move(çizgi4, Shapes.GetLeft(çizgi4), Shapes.GetTop(çizgi4) + ilerleme);
		// A dash whose top reaches the window bottom (400) jumps back to -195, above the window.
		if (Shapes.GetTop(çizgi4) >= 400.0) {
			Shapes.Move(çizgi4, 290.0, -195.0);
		}
		if (Shapes.GetTop(çizgi3) >= 400.0) {
			Shapes.Move(çizgi3, 290.0, -195.0);
		}
		if (Shapes.GetTop(çizgi2) >= 400.0) {
			Shapes.Move(çizgi2, 290.0, -195.0);
		}
		if (Shapes.GetTop(çizgi1) >= 400.0) {
			Shapes.Move(çizgi1, 290.0, -195.0);
		}
		// The rock respawns before this tick's move, so its top never goes above 155.
		if (Shapes.GetTop(taş) > 150.0) {
			Shapes.Move(taş, -250.0 + Math.GetRandomNumber(250.0), -350.0);
		}
		Shapes.Move(taş, Shapes.GetLeft(taş), Shapes.GetTop(taş) + ilerleme);
    }

    internal static void tuşabasıldı()
    {
        // The bound is checked only before the move, so a car at -124 can still reach -149.
        if (GraphicsWindow.LastKey == "Left" && Shapes.GetLeft(araba) > -125.0) {
			// Moves 25 pixels over 100 ms, the same time as five timer ticks.
			Shapes.Animate(araba, Shapes.GetLeft(araba) - 5.0 * ilerleme, Shapes.GetTop(araba), 5.0 * Timer.Interval);
		}
		if (GraphicsWindow.LastKey == "Right" && Shapes.GetLeft(araba) < 125.0) {
			Shapes.Animate(araba, Shapes.GetLeft(araba) + 5.0 * ilerleme, Shapes.GetTop(araba), 5.0 * Timer.Interval);
		}
		if (GraphicsWindow.LastKey == "Up") {
			Shapes.Move(araba, Shapes.GetLeft(araba), Shapes.GetTop(araba) - ilerleme);
		}
		if (GraphicsWindow.LastKey == "Down") {
			Shapes.Move(araba, Shapes.GetLeft(araba), Shapes.GetTop(araba) + ilerleme);
		}
    }

    internal static void tuşbırakıldı()
    {
        // Releasing any key sets the rotation to 0.
        Shapes.Rotate(araba, 0.0);
    }

}
