// Stand-in for the Unity engine's Texture, Texture2D, TextureFormat and Rect; System.Drawing holds the pixels.
// Nothing is rendered here, so the screen that ReadPixels reads is black.
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace UnityEngine {
  public enum TextureFormat { RGB24 }

  public struct Rect {
    public float x, y, width, height;

    public Rect(float x, float y, float width, float height) {
      this.x = x;
      this.y = y;
      this.width = width;
      this.height = height;
    }
  }

  public class Texture : Object {
    protected Bitmap bitmap;

    public int width {
      get { return bitmap.Width; }
    }

    public int height {
      get { return bitmap.Height; }
    }
  }

  public class Texture2D : Texture {
    public Texture2D(int width, int height, TextureFormat format, bool mipmap) {
      bitmap = new Bitmap(width, height);
    }

    internal Texture2D(byte[] data) {
      bitmap = new Bitmap(new MemoryStream(data));
    }

    public void ReadPixels(Rect source, int destX, int destY) {
      using (Graphics graphics = Graphics.FromImage(bitmap)) graphics.FillRectangle(Brushes.Black, destX, destY, source.width, source.height);
    }

    // Pixels live in the bitmap; there is no GPU to upload them to
    public void Apply() { }

    public byte[] EncodeToPNG() {
      using (MemoryStream png = new MemoryStream()) {
        bitmap.Save(png, ImageFormat.Png);
        return png.ToArray();
      }
    }
  }
}
