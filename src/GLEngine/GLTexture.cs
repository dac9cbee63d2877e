using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using OpenTK.Graphics.OpenGL;

namespace GLEngine
{
/// <summary>
/// The textures of the scene, by file name.
/// </summary>
public static class GLTextureAdmin
{
    //----- Properties
    public static Dictionary<string, int> Textures = new Dictionary<string, int>();

    //----- Methods
    /// <summary>
    /// Uploads the bitmap, alpha included, into a new GL texture and returns its id.
    /// </summary>
    public static int CreateTexture(Bitmap bitmap)
    {
        int id = GL.GenTexture();
        GL.BindTexture(TextureTarget.Texture2D, id);
        BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                                          ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
        GL.TexImage2D(TextureTarget.Texture2D, 0, PixelInternalFormat.Rgba, data.Width, data.Height, 0,
                      OpenTK.Graphics.OpenGL.PixelFormat.Bgra, PixelType.UnsignedByte, data.Scan0);
        bitmap.UnlockBits(data);
        GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
        GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
        return id;
    } // CreateTexture()

    public static void UnLoadGLTextures()
    {
        foreach (int id in Textures.Values)
        {
            GL.DeleteTexture(id);
        }
        Textures.Clear();
    } // UnLoadGLTextures()
} // class GLTextureAdmin
}
