// Stand-in for the maker's framework (kairo.*), which can't be had: small working replacements of the members
// the game calls. Graphics is a plain stand-in for the renderer: it draws nothing and keeps a line per call.
// Res ships no art: it makes blank placeholder images and sprites.
namespace kairo.common.cfg
{
	public class Config
	{
		public static bool PRINT = true;
	}
}

namespace kairo.unity.util
{
	public class Log
	{
		public static void Info(object obj)
		{
			System.Console.WriteLine(obj);
		}
	}

	public class BitUtil
	{
		public static bool Check(int flag, int bit)
		{
			return (flag & bit) != 0;
		}
	}

	public class StringUtil
	{
		public static string FormatString(string text, int width)
		{
			return text.PadLeft(width);
		}
	}

	public class SaveData
	{
		public int[] ints;

		public SaveData(int size)
		{
			ints = new int[size];
		}
	}
}

namespace kairo.unity.m3d4.util3d
{
	public class FastMath
	{
		public static float Sin(int degrees)
		{
			return (float)System.Math.Sin(degrees * System.Math.PI / 180.0);
		}

		public static float Abs(float value)
		{
			return System.Math.Abs(value);
		}
	}
}

namespace kairo.unity.ui
{
	public class Image
	{
		public enum Format
		{
		}

		public enum Filter
		{
		}

		private int width_;
		private int height_;
		private UnityEngine.Color[] pixels_;

		public static Image CreateImage(int width, int height, Format format, Filter filter)
		{
			Image image = new Image();
			image.width_ = width;
			image.height_ = height;
			image.pixels_ = new UnityEngine.Color[width * height];
			return image;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}

		public UnityEngine.Color GetPixel(int x, int y)
		{
			return pixels_[y * width_ + x];
		}

		public void SetPixels(int x, int y, int w, int h, UnityEngine.Color[] pix, int mip)
		{
			for (int j = 0; j < h; j++)
			{
				for (int i = 0; i < w; i++)
				{
					pixels_[(y + j) * width_ + x + i] = pix[j * w + i];
				}
			}
		}
	}

	public class Canvas
	{
		private bool linearFilter_ = true;

		public bool IsLinearFilterEnable()
		{
			return linearFilter_;
		}

		public void SetLinearFilterEnable(bool enable)
		{
			linearFilter_ = enable;
		}
	}

	public class Graphics
	{
		public System.Collections.Generic.List<string> drawn_ = new System.Collections.Generic.List<string>();
		private int color_;

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return (r << 16) | (g << 8) | b;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void DrawImage(Image img, int x, int y, int sx, int sy, int w, int h)
		{
			drawn_.Add("DrawImage " + x + "," + y + " from " + sx + "," + sy + " " + w + "x" + h);
		}

		public void ClipRect(int x, int y, float w, float h, bool push)
		{
			drawn_.Add("ClipRect " + x + "," + y + " " + w + "x" + h);
		}

		public void PopClip()
		{
			drawn_.Add("PopClip");
		}

		public void DrawStringBold(string text, int x, int y, int outline)
		{
			drawn_.Add("DrawStringBold " + text + " " + x + "," + y + " " + color_.ToString("x6") + "/" + outline.ToString("x6"));
		}
	}

	public class Seb
	{
		public int[][][] sprites_;

		public int[][] GetSprites(int frame)
		{
			return sprites_[frame];
		}
	}

	public class Res
	{
		public Seb[] seb;
		public Image[] img;

		// Blank placeholder art: every seb's frame f is one sprite of cell f, counted along rows of the given
		// number of columns, on image 0.
		public Res(int sebCount, int frameCount, int imageCount, int cellWidth, int cellHeight, int columns)
		{
			Seb blank = new Seb();
			blank.sprites_ = new int[frameCount][][];
			for (int f = 0; f < frameCount; f++)
			{
				blank.sprites_[f] = new int[][] { new int[] { 0, 0, f % columns * cellWidth, f / columns * cellHeight, cellWidth, cellHeight, 0, 0 } };
			}
			seb = new Seb[sebCount];
			for (int i = 0; i < sebCount; i++)
			{
				seb[i] = blank;
			}
			img = new Image[imageCount];
			for (int i = 0; i < imageCount; i++)
			{
				img[i] = Image.CreateImage(columns * cellWidth, (frameCount + columns - 1) / columns * cellHeight, (Image.Format)0, (Image.Filter)0);
			}
		}

		public void DrawSeb(Graphics g, int x, int y, int sebNo, int frame)
		{
			foreach (int[] sprite in seb[sebNo].GetSprites(frame))
			{
				if (sprite[1] >= 0)
				{
					g.DrawImage(img[sprite[1]], x + sprite[6], y + sprite[7], sprite[2], sprite[3], sprite[4], sprite[5]);
				}
			}
		}
	}
}
