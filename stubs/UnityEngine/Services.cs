// Stand-in for the Unity engine's components, log, application paths and JSON, which can't be had outside Unity.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Orthographic unless set otherwise, at its transform's position, looking along +z; screen z is the
    /// distance in front of it.
    /// </summary>
    public class Camera : Component
    {
        public bool orthographic = true;
        public float orthographicSize = 5;
        public float fieldOfView = 60;

        public static Camera main => Engine.components.OfType<Camera>().FirstOrDefault();

        /// <summary>
        /// At that distance in front of the camera; in perspective, a distance of 0 is the camera's own point.
        /// </summary>
        float PixelsPerUnit(float distance) =>
            Screen.height / (2 * (orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * Math.PI / 360)));

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var eye = transform.position;
            var distance = p.z - eye.z;
            return new Vector3(
                (p.x - eye.x) * PixelsPerUnit(distance) + Screen.width / 2.0f,
                (p.y - eye.y) * PixelsPerUnit(distance) + Screen.height / 2.0f,
                distance);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var eye = transform.position;
            return new Vector3(
                (p.x - Screen.width / 2.0f) / PixelsPerUnit(p.z) + eye.x,
                (p.y - Screen.height / 2.0f) / PixelsPerUnit(p.z) + eye.y,
                p.z + eye.z);
        }
    }

    public class Rigidbody : Component
    {
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
    }

    /// <summary>
    /// There is no sound device here: it counts the plays.
    /// </summary>
    public class AudioSource : Component
    {
        public int playCount { get; private set; }

        public void Play() => playCount++;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class MeshRenderer : Component
    {
        public Material[] materials = { new Material() };

        public Material material => materials[0];
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    /// <summary>
    /// A player build; a test may set isEditor or point persistentDataPath at a folder of its own.
    /// </summary>
    public static class Application
    {
        public static bool isEditor { get; set; }

        public static string persistentDataPath { get; set; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EggGame");
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException(e.Message, e);
            }
        }
    }
}
