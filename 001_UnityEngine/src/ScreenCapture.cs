using System;
using System.IO;
using UnityEngine;

/// <summary>
/// Pictures of the game: a camera's view drawn into a texture, saved as a JPEG under the persistent data path.
/// </summary>
public class ScreenCapture
{
    /// <summary>
    /// Draws the camera's view at the given size into a new texture; the camera keeps its own target afterwards.
    /// </summary>
    public Texture2D CreateScreenCapture(Camera camera, int width, int height)
    {
        RenderTexture renderTexture = new RenderTexture(width, height, 24);
        RenderTexture cameraTarget = camera.targetTexture;
        camera.targetTexture = renderTexture;
        camera.Render();

        RenderTexture active = RenderTexture.active;
        RenderTexture.active = renderTexture;
        Texture2D texture = new Texture2D(width, height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        texture.Apply();

        RenderTexture.active = active;
        camera.targetTexture = cameraTarget;
        renderTexture.Release();
        return texture;
    }

    /// <summary>
    /// Saves under a name made from the current time, in the Captures folder; returns the file's path.
    /// </summary>
    public string SaveCapture(Texture2D texture)
    {
        return SaveCaptureFile(texture, DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".jpg", "Captures/");
    }

    /// <summary>
    /// Saves the texture as a JPEG named fileName in the folder (relative to the persistent data path), which is
    /// made if missing; returns the file's path, or an empty string when it cannot be written.
    /// </summary>
    public string SaveCaptureFile(Texture2D texture, string fileName, string folder)
    {
        string directory = Path.Combine(Application.persistentDataPath, folder);
        string path = Path.Combine(directory, fileName);
        try
        {
            Directory.CreateDirectory(directory);
            File.WriteAllBytes(path, texture.EncodeToJPG());
        }
        catch (Exception e)
        {
            Debugger.LogError("[dev] save capture {0} failed: {1}", path, e.Message);
            return string.Empty;
        }
        return path;
    }

    public void DeleteCaptureFile(string path)
    {
        if (File.Exists(path))
        {
            File.Delete(path);
        }
    }
}
