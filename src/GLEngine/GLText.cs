using System;
using System.Drawing;
using System.Drawing.Text;
using OpenTK;
using OpenTK.Graphics.OpenGL;

namespace GLEngine
{
/// <summary>
/// A line of text on a quad that stands still on screen in front of the observer.
/// </summary>
public class GLText : IDisposable
{
    //----- Properties
    /// <summary>
    /// How far before the observer the quad stands, in scene units.
    /// </summary>
    const double Distance = 36.0;
    string _text;
    int _texture = 0;
    GLPoint[] _corners = new GLPoint[0];
    /// <summary>
    /// The size of the quad in scene units; the text is stretched over it.
    /// </summary>
    public double Width { get; set; }
    public double Height { get; set; }
    public Font TextFont { get; set; }
    public Brush Foreground { get; set; } = Brushes.White;
    /// <summary>
    /// The quad's centre, in scene units right of and above the centre of the view.
    /// </summary>
    public double XMove { get; set; }
    public double YMove { get; set; }

    //----- Constructor
    public GLText(string text)
    {
        _text = text;
    } // GLText()

    //----- Methods
    /// <summary>
    /// Draws the text into a texture on a transparent background and places the quad, through the
    /// observer's rotation and position, at Distance before the camera.
    /// </summary>
    public void GeneratePolygonTexture(GLObj observer)
    {
        SizeF size;
        using (var measureBitmap = new Bitmap(1, 1))
        using (Graphics measure = Graphics.FromImage(measureBitmap))
        {
            // Trailing spaces count, so text padded to a length keeps that width.
            size = measure.MeasureString(_text, TextFont, PointF.Empty, new StringFormat(StringFormatFlags.MeasureTrailingSpaces));
        }
        using (var bitmap = new Bitmap((int)Math.Ceiling(size.Width), (int)Math.Ceiling(size.Height)))
        {
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.Transparent);
                graphics.TextRenderingHint = TextRenderingHint.AntiAlias;
                graphics.DrawString(_text, TextFont, Foreground, 0, 0);
            }
            _texture = GLTextureAdmin.CreateTexture(bitmap);
        }

        Matrix4 toScene = Matrix4.CreateTranslation((float)observer.Position.X, (float)observer.Position.Y, (float)observer.Position.Z)
                          * Matrix4.CreateRotationZ(MathHelper.DegreesToRadians((float)observer.Rotation.Z))
                          * Matrix4.CreateRotationY(MathHelper.DegreesToRadians((float)observer.Rotation.Y))
                          * Matrix4.CreateRotationX(MathHelper.DegreesToRadians((float)observer.Rotation.X));
        toScene.Invert();
        // Bottom left, bottom right, top right, top left, as seen on screen.
        _corners = new[] { Corner(-1, -1, toScene), Corner(1, -1, toScene), Corner(1, 1, toScene), Corner(-1, 1, toScene) };
    } // GeneratePolygonTexture()

    /// <summary>
    /// The camera looks along +Z, so the right of the screen is the observer's -X.
    /// </summary>
    GLPoint Corner(int right, int up, Matrix4 toScene)
    {
        Vector3 point = Vector3.TransformPosition(new Vector3((float)-(XMove + right * Width / 2),
                                                              (float)(YMove + up * Height / 2),
                                                              (float)Distance), toScene);
        return new GLPoint(point.X, point.Y, point.Z);
    } // Corner()

    public void Render()
    {
        double[,] textureCorners = { { 0, 1 }, { 1, 1 }, { 1, 0 }, { 0, 0 } };
        GL.Enable(EnableCap.Texture2D);
        GL.BindTexture(TextureTarget.Texture2D, _texture);
        GL.Color3(1.0, 1.0, 1.0);
        GL.Begin(PrimitiveType.Quads);
        for (int i = 0; i < _corners.Length; i++)
        {
            GL.TexCoord2(textureCorners[i, 0], textureCorners[i, 1]);
            GL.Vertex3(_corners[i].X, _corners[i].Y, _corners[i].Z);
        }
        GL.End();
        GL.Disable(EnableCap.Texture2D);
    } // Render()

    public void Dispose()
    {
        GL.DeleteTexture(_texture);
    } // Dispose()
} // class GLText
}
