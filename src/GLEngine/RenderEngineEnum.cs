namespace GLEngine
{
/// <summary>
/// How a GLSphere builds its surface.
/// </summary>
public enum RenderEngineEnum
{
    Tessel
}
}
