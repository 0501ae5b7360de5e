// Stand-in for the Small Basic library (no registry serves it; it needs WPF): a Windows Forms
// window with only the members that src/araba_2.cs calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
	public delegate void SmallBasicCallback();

	public struct Primitive
	{
		object value;

		public static implicit operator Primitive(string text) => new Primitive { value = text };
		public static implicit operator Primitive(double number) => new Primitive { value = number };
		public static implicit operator double(Primitive primitive) => Convert.ToDouble(primitive.value);
		public override string ToString() => value.ToString();
	}

	sealed class Shape
	{
		internal Image Image;
		internal double Start, Duration, Angle;
		internal PointF From, To, Zoom = new PointF(1, 1);

		internal PointF At()
		{
			float done = Duration > 0 ? (float)System.Math.Min(1, (Environment.TickCount - Start) / Duration) : 1;
			return new PointF(From.X + (To.X - From.X) * done, From.Y + (To.Y - From.Y) * done);
		}
	}

	sealed class Window : Form
	{
		public Window()
		{
			DoubleBuffered = true;
			new System.Windows.Forms.Timer { Interval = 15, Enabled = true }.Tick += (sender, e) => Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics graphics = e.Graphics;
			foreach (Shape shape in Shapes.all)
			{
				PointF at = shape.At();
				Size size = shape.Image.Size;
				graphics.ResetTransform();
				graphics.TranslateTransform(at.X + size.Width / 2f, at.Y + size.Height / 2f);
				graphics.RotateTransform((float)shape.Angle);
				graphics.ScaleTransform(shape.Zoom.X, shape.Zoom.Y);
				graphics.DrawImage(shape.Image, -size.Width / 2f, -size.Height / 2f, size.Width, size.Height);
			}
		}
	}

	public static class GraphicsWindow
	{
		internal static readonly Window Window = new Window();
		internal static Color Brush;

		public static double Width { set { Window.ClientSize = new Size((int)value, Window.ClientSize.Height); } }
		public static double Height { set { Window.ClientSize = new Size(Window.ClientSize.Width, (int)value); } }
		/// <summary>
		/// Color.FromName only knows named colors in this stub. The Small Basic library also
		/// accepts hex codes such as #RRGGBB.
		/// </summary>
		public static string BackgroundColor { set { Window.BackColor = Color.FromName(value); } }
		public static string BrushColor { set { Brush = Color.FromName(value); } }
		public static string LastKey { get; private set; }
		public static event SmallBasicCallback KeyDown, KeyUp;

		static GraphicsWindow()
		{
			Window.KeyDown += (sender, e) => { LastKey = e.KeyCode.ToString(); KeyDown?.Invoke(); };
			Window.KeyUp += (sender, e) => KeyUp?.Invoke();
		}
	}

	public static class Shapes
	{
		internal static readonly List<Shape> all = new List<Shape>();

		static Primitive Add(Image image)
		{
			all.Add(new Shape { Image = image });
			// Shapes are named here by their list index as a number. Small Basic instead returns
			// generated string names such as Rectangle1.
			return all.Count - 1;
		}

		public static Primitive AddRectangle(double width, double height)
		{
			Bitmap rectangle = new Bitmap((int)width, (int)height);
			// The whole bitmap is filled with the brush color and has no outline. Small Basic also
			// draws a rectangle's border with the pen color.
			Graphics.FromImage(rectangle).Clear(GraphicsWindow.Brush);
			return Add(rectangle);
		}

		public static Primitive AddImage(Primitive imageName) => Add(Image.FromFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, imageName.ToString())));

		public static double GetLeft(Primitive name) => all[(int)name].To.X;
		public static double GetTop(Primitive name) => all[(int)name].To.Y;
		public static void Move(Primitive name, double x, double y) => Animate(name, x, y, 0);

		public static void Animate(Primitive name, double x, double y, double duration)
		{
			Shape shape = all[(int)name];
			shape.From = shape.At();
			shape.To = new PointF((float)x, (float)y);
			shape.Start = Environment.TickCount;
			shape.Duration = duration;
		}

		public static void Zoom(Primitive name, double scaleX, double scaleY) => all[(int)name].Zoom = new PointF((float)scaleX, (float)scaleY);
		public static void Rotate(Primitive name, double angle) => all[(int)name].Angle = angle;
	}

	public static class Timer
	{
		static readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

		public static double Interval { get => timer.Interval; set { timer.Interval = (int)value; timer.Start(); } }
		public static event SmallBasicCallback Tick;

		static Timer() { timer.Tick += (sender, e) => Tick?.Invoke(); }
	}

	public static class Math
	{
		static readonly Random random = new Random();

		public static double GetRandomNumber(double maxNumber) => random.Next((int)maxNumber) + 1;
	}

	public static class TextWindow
	{
		// No text window is ever shown.
		public static void PauseIfVisible() { }
	}
}

namespace Microsoft.SmallBasic.Library.Internal
{
	public static class SmallBasicApplication
	{
		public static void BeginProgram() { }

		public static void EndProgram() => Application.Run(GraphicsWindow.Window);
	}
}
