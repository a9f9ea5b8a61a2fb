// Unity engine stand-in: assets (textures, meshes, materials, shaders, fonts, clips), asset
// bundles read from files whose assets come back as blank placeholders, Resources, and WWW on
// real HTTP and file access. Nothing is drawn or played.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7, DXT1 = 10, DXT5 = 12, RGBA4444 = 13, BGRA32 = 14, PVRTC_RGB2 = 30, PVRTC_RGBA2 = 31, PVRTC_RGB4 = 32, PVRTC_RGBA4 = 33, ETC_RGB4 = 34, ETC2_RGB = 45, ETC2_RGBA1 = 46, ETC2_RGBA8 = 47 }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16 }
    public enum RenderTextureReadWrite { Default, Linear, sRGB }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp, Mirror, MirrorOnce }
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

    public partial class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
        public int anisoLevel { get; set; }
        public float mipMapBias { get; set; }
        /// <summary>
        /// Gives a zero pointer in this stub, unlike Unity, which returns the texture's native
        /// graphics API handle.
        /// </summary>
        public IntPtr GetNativeTexturePtr() => IntPtr.Zero;
    }

    public partial class Texture2D : Texture
    {
        Color[] m_pixels;
        public TextureFormat format { get; private set; }
        /// <summary>
        /// Fixed at 1 here whatever the mipmap argument was, unlike Unity, which reports the
        /// texture's actual number of mip levels.
        /// </summary>
        public int mipmapCount => 1;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height; this.format = format;
            m_pixels = new Color[Math.Max(0, width * height)];
        }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height, format, mipmap) { }
        public static Texture2D whiteTexture => Filled(Color.white);
        public static Texture2D blackTexture => Filled(Color.black);
        static Texture2D Filled(Color c) { var t = new Texture2D(4, 4); t.SetPixels(Enumerable.Repeat(c, 16).ToArray()); return t; }
        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge here, ignoring wrapMode, unlike
        /// Unity, which clamps or repeats them according to the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y) => m_pixels.Length == 0 ? Color.clear : m_pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        /// <summary>
        /// Takes the single pixel under (u, v) with no filtering here, unlike Unity, which blends
        /// the neighbouring pixels bilinearly.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) => GetPixel((int)(u * width), (int)(v * height));
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) m_pixels[y * width + x] = c; }
        public Color[] GetPixels() => (Color[])m_pixels.Clone();
        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) r[j * blockWidth + i] = GetPixel(x + i, y + j);
            return r;
        }
        public Color32[] GetPixels32() => m_pixels.Select(c => (Color32)c).ToArray();
        public void SetPixels(Color[] colors) { Array.Copy(colors, m_pixels, Math.Min(colors.Length, m_pixels.Length)); }
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int j = 0; j < blockHeight; j++) for (int i = 0; i < blockWidth; i++) SetPixel(x + i, y + j, colors[j * blockWidth + i]);
        }
        public void SetPixels32(Color32[] colors) => SetPixels(colors.Select(c => (Color)c).ToArray());
        /// <summary>
        /// Empty here, so the texture's pixels stay as they were, unlike Unity, which copies pixels
        /// from the active render target into the texture.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps) { }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
        public bool Resize(int w, int h) { width = w; height = h; m_pixels = new Color[w * h]; return true; }
        public bool Resize(int w, int h, TextureFormat f, bool hasMipMap) { format = f; return Resize(w, h); }
        public void Compress(bool highQuality) { }
        /// <summary>
        /// Takes the size from a PNG or JPEG header and keeps the encoded bytes (no pixels are
        /// decoded); bytes that are no such image are refused and the texture stays as it was.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            if (!ImageSize(data, out int w, out int h)) return false;
            Resize(w, h);
            m_encoded = data;
            return true;
        }
        /// <summary>The width and height of a PNG (IHDR) or JPEG (its SOF segment) image.</summary>
        internal static bool ImageSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            int Be16(int i) => d[i] << 8 | d[i + 1];
            if (d == null || d.Length < 4) return false;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G' && d[12] == 'I' && d[13] == 'H' && d[14] == 'D' && d[15] == 'R')
            {
                w = Be16(16) << 16 | Be16(18);
                h = Be16(20) << 16 | Be16(22);
            }
            else if (d[0] == 0xFF && d[1] == 0xD8)
            {
                for (int i = 2; i + 9 <= d.Length && d[i] == 0xFF; i += 2 + Be16(i + 2))
                {
                    int m = d[i + 1];
                    if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
                    {
                        h = Be16(i + 5);
                        w = Be16(i + 7);
                        break;
                    }
                }
            }
            return w > 0 && h > 0;
        }
        public bool LoadImage(byte[] data, bool markNonReadable) => LoadImage(data);
        /// <summary>
        /// Keeps the bytes only for the raw-data and encode getters and leaves the pixel array
        /// untouched, unlike Unity, which fills the texture's pixels from the raw data.
        /// </summary>
        public void LoadRawTextureData(byte[] data) { m_encoded = data; }
        byte[] m_encoded;
        /// <summary>
        /// Returns the bytes last given to LoadImage or LoadRawTextureData, or an empty array if
        /// there were none, unlike Unity, which encodes the current pixels; pixels set by SetPixel
        /// never reach the result.
        /// </summary>
        public byte[] EncodeToPNG() => m_encoded ?? new byte[0];
        public byte[] EncodeToJPG() => m_encoded ?? new byte[0];
        public byte[] EncodeToJPG(int quality) => EncodeToJPG();
        public byte[] GetRawTextureData() => m_encoded ?? new byte[0];
    }

    public partial class RenderTexture : Texture
    {
        static readonly List<RenderTexture> s_pool = new List<RenderTexture>();
        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        public bool useMipMap { get; set; }
        public bool isPowerOfTwo { get; set; }
        public bool enableRandomWrite { get; set; }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; this.depth = depth; this.format = format; }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) : this(width, height, depth, format) { }
        /// <summary>
        /// Always reports success without allocating anything, unlike Unity, which creates the GPU
        /// resource and can fail.
        /// </summary>
        public bool Create() => true;
        public bool IsCreated() => true;
        public void Release() { }
        public void DiscardContents() { }
        public void MarkRestoreExpected() { }
        public static RenderTexture GetTemporary(int width, int height) => GetTemporary(width, height, 0);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) => GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format) => GetTemporary(width, height, depthBuffer, format, RenderTextureReadWrite.Default);
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format, RenderTextureReadWrite readWrite, int antiAliasing = 1)
        {
            RenderTexture rt = s_pool.FirstOrDefault(t => t.width == width && t.height == height && t.depth == depthBuffer && t.format == format);
            if (rt != null) { s_pool.Remove(rt); return rt; }
            return new RenderTexture(width, height, depthBuffer, format) { antiAliasing = antiAliasing };
        }
        public static void ReleaseTemporary(RenderTexture temp) { if (temp != null && !s_pool.Contains(temp)) s_pool.Add(temp); }
    }

    public partial class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; }
        public Vector2 pivot { get; set; }
        public Bounds bounds { get; set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot };
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot);
    }

    public partial class Mesh : Object
    {
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector3[] normals { get; set; } = new Vector3[0];
        public Vector4[] tangents { get; set; } = new Vector4[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public Vector2[] uv2 { get; set; } = new Vector2[0];
        public Color[] colors { get; set; } = new Color[0];
        public Color32[] colors32 { get; set; } = new Color32[0];
        public int[] triangles { get; set; } = new int[0];
        public Bounds bounds { get; set; }
        public int vertexCount => vertices.Length;
        public int subMeshCount { get; set; } = 1;
        public Matrix4x4[] bindposes { get; set; } = new Matrix4x4[0];
        public BoneWeight[] boneWeights { get; set; } = new BoneWeight[0];
        /// <summary>
        /// Always true here, unlike Unity, where a mesh becomes unreadable once it is uploaded and
        /// marked as no longer readable.
        /// </summary>
        public bool isReadable => true;
        public void Clear() => Clear(true);
        /// <summary>
        /// Resets only vertices, triangles, uv, normals and colors here; tangents, uv2, colors32,
        /// bindposes and boneWeights survive, unlike Unity, which clears all vertex data and
        /// indices.
        /// </summary>
        public void Clear(bool keepVertexLayout) { vertices = new Vector3[0]; triangles = new int[0]; uv = new Vector2[0]; normals = new Vector3[0]; colors = new Color[0]; }
        public void RecalculateBounds()
        {
            if (vertices.Length == 0) { bounds = new Bounds(); return; }
            var b = new Bounds(vertices[0], Vector3.zero);
            foreach (Vector3 v in vertices) b.Encapsulate(v);
            bounds = b;
        }
        /// <summary>
        /// Fills in zero vectors here, unlike Unity, which computes each normal from the
        /// surrounding triangles.
        /// </summary>
        public void RecalculateNormals() { normals = new Vector3[vertices.Length]; }
        public void MarkDynamic() { }
        public void UploadMeshData(bool markNoLogerReadable) { }
        /// <summary>
        /// Ignores the submesh index and returns the single triangle list here, unlike Unity, which
        /// returns the indices of the given submesh.
        /// </summary>
        public int[] GetTriangles(int submesh) => triangles;
        public int[] GetIndices(int submesh) => triangles;
        public void SetTriangles(int[] t, int submesh) => triangles = t;
        public void SetIndices(int[] indices, MeshTopology topology, int submesh) => triangles = indices;
        public void SetVertices(List<Vector3> inVertices) => vertices = inVertices.ToArray();
        public void SetUVs(int channel, List<Vector2> uvs) { if (channel == 0) uv = uvs.ToArray(); else uv2 = uvs.ToArray(); }
        public void SetColors(List<Color> inColors) => colors = inColors.ToArray();
        public void SetTriangles(List<int> t, int submesh) => triangles = t.ToArray();
        public void CombineMeshes(CombineInstance[] combine) => CombineMeshes(combine, true, true);
        /// <summary>
        /// Merges only positions and triangle indices into one list and ignores mergeSubMeshes;
        /// UVs, normals and colours are dropped. Unity combines every vertex attribute and can keep
        /// the submeshes separate.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var verts = new List<Vector3>(); var tris = new List<int>();
            foreach (CombineInstance ci in combine)
            {
                if (ci.mesh == null) continue;
                int offset = verts.Count;
                verts.AddRange(useMatrices ? ci.mesh.vertices.Select(v => ci.transform.MultiplyPoint3x4(v)) : ci.mesh.vertices);
                tris.AddRange(ci.mesh.triangles.Select(i => i + offset));
            }
            vertices = verts.ToArray(); triangles = tris.ToArray();
            RecalculateBounds();
        }
    }
    public enum MeshTopology { Triangles = 0, Quads = 2, Lines = 3, LineStrip = 4, Points = 5 }
    public partial struct CombineInstance { public Mesh mesh { get; set; } public int subMeshIndex { get; set; } public Matrix4x4 transform { get; set; } }
    public partial struct BoneWeight { public int boneIndex0 { get; set; } public float weight0 { get; set; } }

    public partial class Shader : Object
    {
        static readonly Dictionary<string, int> s_ids = new Dictionary<string, int>();
        static readonly Dictionary<string, object> s_globals = new Dictionary<string, object>();
        public int maximumLOD { get; set; }
        public static int globalMaximumLOD { get; set; }
        public bool isSupported => true;
        public int renderQueue { get; set; } = 2000;
        /// <summary>Any shader name is found: the stand-in compiles nothing.</summary>
        public static Shader Find(string name) => new Shader { name = name };
        public static int PropertyToID(string name)
        {
            lock (s_ids) { if (!s_ids.TryGetValue(name, out int id)) s_ids[name] = id = s_ids.Count + 1; return id; }
        }
        internal static string NameOf(int id) { lock (s_ids) return s_ids.FirstOrDefault(kv => kv.Value == id).Key ?? ("#" + id); }
        public static void SetGlobalFloat(string name, float value) => s_globals[name] = value;
        public static void SetGlobalFloat(int id, float value) => s_globals[NameOf(id)] = value;
        public static void SetGlobalColor(string name, Color value) => s_globals[name] = value;
        public static void SetGlobalColor(int id, Color value) => s_globals[NameOf(id)] = value;
        public static void SetGlobalVector(string name, Vector4 value) => s_globals[name] = value;
        public static void SetGlobalVector(int id, Vector4 value) => s_globals[NameOf(id)] = value;
        public static void SetGlobalTexture(string name, Texture value) => s_globals[name] = value;
        public static void SetGlobalTexture(int id, Texture value) => s_globals[NameOf(id)] = value;
        public static void SetGlobalMatrix(string name, Matrix4x4 value) => s_globals[name] = value;
        public static void SetGlobalInt(string name, int value) => s_globals[name] = (float)value;
        public static float GetGlobalFloat(string name) => s_globals.TryGetValue(name, out object v) && v is float f ? f : 0f;
        public static Color GetGlobalColor(string name) => s_globals.TryGetValue(name, out object v) && v is Color c ? c : Color.clear;
        public static void EnableKeyword(string keyword) => s_globals["KW:" + keyword] = true;
        public static void DisableKeyword(string keyword) => s_globals.Remove("KW:" + keyword);
        public static bool IsKeywordEnabled(string keyword) => s_globals.ContainsKey("KW:" + keyword);
        public static void WarmupAllShaders() { }
    }

    public partial class ShaderVariantCollection : Object
    {
        public bool isWarmedUp { get; private set; }
        public int shaderCount => 0;
        public int variantCount => 0;
        public void WarmUp() { isWarmedUp = true; }
    }

    public partial class Material : Object
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        readonly HashSet<string> m_keywords = new HashSet<string>();
        public Shader shader { get; set; }
        public int renderQueue { get; set; } = -1;
        public string[] shaderKeywords { get => m_keywords.ToArray(); set { m_keywords.Clear(); foreach (string k in value) m_keywords.Add(k); } }
        public int passCount => 1;
        public Material(Shader shader) { this.shader = shader; name = shader?.name ?? ""; }
        public Material(Material source) { shader = source.shader; name = source.name; foreach (var kv in source.m_props) m_props[kv.Key] = kv.Value; foreach (string k in source.m_keywords) m_keywords.Add(k); renderQueue = source.renderQueue; }
        public Material(string contents) { name = contents; }
        internal override Object CloneAsset() => new Material(this);
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Vector2 mainTextureOffset { get => GetTextureOffset("_MainTex"); set => SetTextureOffset("_MainTex", value); }
        public Vector2 mainTextureScale { get => GetTextureScale("_MainTex"); set => SetTextureScale("_MainTex", value); }
        T Get<T>(string n, T fallback) => m_props.TryGetValue(n, out object v) && v is T t ? t : fallback;
        /// <summary>
        /// Once any shader is set, every name counts as present here, unlike Unity, which checks
        /// the properties the shader declares.
        /// </summary>
        public bool HasProperty(string n) => m_props.ContainsKey(n) || shader != null;
        public bool HasProperty(int id) => HasProperty(Shader.NameOf(id));
        public void SetFloat(string n, float v) => m_props[n] = v;
        public void SetFloat(int id, float v) => SetFloat(Shader.NameOf(id), v);
        public float GetFloat(string n) => Get(n, 0f);
        public float GetFloat(int id) => GetFloat(Shader.NameOf(id));
        public void SetInt(string n, int v) => SetFloat(n, v);
        public void SetInt(int id, int v) => SetFloat(id, v);
        public int GetInt(string n) => (int)GetFloat(n);
        public void SetColor(string n, Color v) => m_props[n] = v;
        public void SetColor(int id, Color v) => SetColor(Shader.NameOf(id), v);
        public Color GetColor(string n) => Get(n, n == "_Color" ? Color.white : Color.clear);
        public Color GetColor(int id) => GetColor(Shader.NameOf(id));
        public void SetVector(string n, Vector4 v) => m_props[n] = v;
        public void SetVector(int id, Vector4 v) => SetVector(Shader.NameOf(id), v);
        public Vector4 GetVector(string n) => Get(n, Vector4.zero);
        public Vector4 GetVector(int id) => GetVector(Shader.NameOf(id));
        public void SetTexture(string n, Texture v) => m_props[n] = v;
        public void SetTexture(int id, Texture v) => SetTexture(Shader.NameOf(id), v);
        public Texture GetTexture(string n) => Get<Texture>(n, null);
        public Texture GetTexture(int id) => GetTexture(Shader.NameOf(id));
        public void SetMatrix(string n, Matrix4x4 v) => m_props[n] = v;
        public void SetMatrix(int id, Matrix4x4 v) => SetMatrix(Shader.NameOf(id), v);
        public Matrix4x4 GetMatrix(string n) => Get(n, Matrix4x4.identity);
        public void SetFloatArray(string n, float[] v) => m_props[n] = v;
        public void SetVectorArray(string n, Vector4[] v) => m_props[n] = v;
        public void SetTextureOffset(string n, Vector2 v) => m_props[n + "_ST_offset"] = v;
        public Vector2 GetTextureOffset(string n) => Get(n + "_ST_offset", Vector2.zero);
        public void SetTextureScale(string n, Vector2 v) => m_props[n + "_ST_scale"] = v;
        public Vector2 GetTextureScale(string n) => Get(n + "_ST_scale", Vector2.one);
        public void EnableKeyword(string k) => m_keywords.Add(k);
        public void DisableKeyword(string k) => m_keywords.Remove(k);
        public bool IsKeywordEnabled(string k) => m_keywords.Contains(k);
        public void CopyPropertiesFromMaterial(Material mat) { foreach (var kv in mat.m_props) m_props[kv.Key] = kv.Value; }
        public void SetPass(int pass) { }
        /// <summary>
        /// Always gives an empty string here, and the overload below always gives defaultValue,
        /// unlike Unity, which returns the shader's tag value.
        /// </summary>
        public string GetTag(string tag, bool searchFallbacks) => "";
        public string GetTag(string tag, bool searchFallbacks, string defaultValue) => defaultValue;
    }

    public partial class MaterialPropertyBlock
    {
        readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        public bool isEmpty => m_props.Count == 0;
        public void Clear() => m_props.Clear();
        public void SetFloat(string n, float v) => m_props[n] = v;
        public void SetFloat(int id, float v) => m_props[Shader.NameOf(id)] = v;
        public void SetColor(string n, Color v) => m_props[n] = v;
        public void SetColor(int id, Color v) => m_props[Shader.NameOf(id)] = v;
        public void SetVector(string n, Vector4 v) => m_props[n] = v;
        public void SetVector(int id, Vector4 v) => m_props[Shader.NameOf(id)] = v;
        public void SetTexture(string n, Texture v) => m_props[n] = v;
        public void SetTexture(int id, Texture v) => m_props[Shader.NameOf(id)] = v;
        public float GetFloat(string n) => m_props.TryGetValue(n, out object v) && v is float f ? f : 0f;
        public float GetFloat(int id) => GetFloat(Shader.NameOf(id));
    }

    public partial class Font : Object
    {
        public Material material { get; set; }
        public bool dynamic => true;
        public int fontSize { get; set; } = 16;
        public string[] fontNames { get; set; } = new string[0];
        public Font() { }
        public Font(string name) { this.name = name; }
        public static event Action<Font> textureRebuilt;
        public void RequestCharactersInTexture(string characters) { }
        public void RequestCharactersInTexture(string characters, int size) { }
        public void RequestCharactersInTexture(string characters, int size, FontStyle style) { }
        /// <summary>
        /// Claims every character here, unlike Unity, which reports whether the font actually has a
        /// glyph for it.
        /// </summary>
        public bool HasCharacter(char c) => true;
        public bool GetCharacterInfo(char ch, out CharacterInfo info) => GetCharacterInfo(ch, out info, fontSize, FontStyle.Normal);
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size) => GetCharacterInfo(ch, out info, size, FontStyle.Normal);
        public bool GetCharacterInfo(char ch, out CharacterInfo info, int size, FontStyle style)
        {
            // Fixed metrics instead of Unity's real glyph metrics: a character below 128 is half
            // the size wide and any other is the full size, so at size 16 an 'A' advances 8 and a
            // CJK character advances 16.
            int w = ch < 128 ? size / 2 : size;
            info = new CharacterInfo { index = ch, size = size, style = style, advance = w, glyphWidth = w, glyphHeight = size, maxY = size, minY = 0, minX = 0, maxX = w };
            return true;
        }
        public static Font CreateDynamicFontFromOSFont(string fontname, int size) => new Font(fontname) { fontSize = size };
        /// <summary>
        /// Always empty here, unlike Unity, which lists the fonts installed on the system.
        /// </summary>
        public static string[] GetOSInstalledFontNames() => new string[0];
    }
    public partial struct CharacterInfo
    {
        public int index, size;
        public FontStyle style;
        public int advance { get; set; }
        public int glyphWidth { get; set; }
        public int glyphHeight { get; set; }
        public int minX { get; set; }
        public int maxX { get; set; }
        public int minY { get; set; }
        public int maxY { get; set; }
        public int bearing => minX;
        public Vector2 uvBottomLeft { get; set; }
        public Vector2 uvBottomRight { get; set; }
        public Vector2 uvTopLeft { get; set; }
        public Vector2 uvTopRight { get; set; }
        public Rect uv { get; set; }
        public Rect vert { get; set; }
        public float width { get => advance; set => advance = (int)value; }
        public bool flipped { get; set; }
    }

    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }
    public partial class AudioClip : Object
    {
        public float length { get; set; }
        public int samples { get; set; }
        public int channels { get; set; } = 1;
        public int frequency { get; set; } = 44100;
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
        public bool isReadyToPlay => true;
        public bool LoadAudioData() => true;
        public bool UnloadAudioData() => true;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, length = (float)lengthSamples / Math.Max(1, frequency) };
        public bool SetData(float[] data, int offsetSamples) => true;
        /// <summary>
        /// Leaves the array untouched yet reports success, unlike Unity, which fills it with the
        /// clip's sample data.
        /// </summary>
        public bool GetData(float[] data, int offsetSamples) => true;
    }

    public partial class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(System.Text.Encoding.UTF8.GetBytes(text ?? "")) { }
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public string text => System.Text.Encoding.UTF8.GetString(m_bytes);
        public byte[] bytes => m_bytes;
    }

    public partial class AnimationClip : Object
    {
        public float length { get; set; } = 1f;
        public float frameRate { get; set; } = 30f;
        public WrapMode wrapMode { get; set; }
        public bool legacy { get; set; }
        public AnimationEvent[] events { get; set; } = new AnimationEvent[0];
        public void AddEvent(AnimationEvent evt) { events = events.Concat(new[] { evt }).ToArray(); }
        public void SampleAnimation(GameObject go, float time) { }
    }
    public partial class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }
    public partial class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> m_overrides = new Dictionary<string, AnimationClip>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public AnimationClip this[string name] { get => m_overrides.TryGetValue(name, out AnimationClip c) ? c : null; set => m_overrides[name] = value; }
        public AnimationClip this[AnimationClip clip] { get => this[clip.name]; set => this[clip.name] = value; }
    }
    public partial class PhysicMaterial : Object { }

    public partial class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    /// <summary>Resources: nothing is packaged with the stand-in, so a load finds only what was loaded from bundles.</summary>
    public static partial class Resources
    {
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        /// <summary>
        /// Returns null for every path and type here, unlike Unity, which loads the asset stored
        /// under a Resources folder.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) => null;
        public static ResourceRequest LoadAsync(string path) => new ResourceRequest { asset = Load(path) };
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest { asset = Load<T>(path) };
        public static ResourceRequest LoadAsync(string path, Type type) => new ResourceRequest { asset = Load(path, type) };
        public static Object[] LoadAll(string path) => new Object[0];
        public static T[] LoadAll<T>(string path) where T : Object => new T[0];
        public static T GetBuiltinResource<T>(string path) where T : Object => (T)AssetBundle.Placeholder(typeof(T), path);
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var found = new List<Object>();
            foreach (GameObject go in GameObject.s_all.ToArray())
            {
                if (type.IsInstanceOfType(go)) found.Add(go);
                foreach (Component c in go.m_components) if (type.IsInstanceOfType(c)) found.Add(c);
            }
            foreach (AssetBundle b in AssetBundle.s_loaded) foreach (Object o in b.m_assets.Values) if (type.IsInstanceOfType(o) && !found.Contains(o)) found.Add(o);
            return found.ToArray();
        }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => FindObjectsOfTypeAll(typeof(T)).Cast<T>().ToArray();
        public static AsyncOperation UnloadUnusedAssets() { GC.Collect(); return new AsyncOperation(); }
        public static void UnloadAsset(Object assetToUnload) { }
    }

    public partial class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
        public Object[] allAssets { get; internal set; } = new Object[0];
    }
    public partial class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    /// <summary>A bundle read from a file. The stand-in unpacks no Unity data: each asset asked for by
    /// name comes back as a blank placeholder of the type asked for, the same one on every call.</summary>
    public partial class AssetBundle : Object
    {
        internal static readonly List<AssetBundle> s_loaded = new List<AssetBundle>();
        internal readonly Dictionary<string, Object> m_assets = new Dictionary<string, Object>();
        public byte[] bytes { get; private set; } = new byte[0];
        public Object mainAsset => LoadAsset(name);
        public bool isStreamedSceneAssetBundle { get; private set; }

        public static AssetBundle LoadFromFile(string path) => LoadFromFile(path, 0, 0);
        public static AssetBundle LoadFromFile(string path, uint crc) => LoadFromFile(path, crc, 0);
        public static AssetBundle LoadFromFile(string path, uint crc, ulong offset)
        {
            path = WWW.PackageEntry(path);
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            return LoadFromMemory(File.ReadAllBytes(path), Path.GetFileNameWithoutExtension(path));
        }
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) => new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) };
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc) => LoadFromFileAsync(path);
        public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset) => LoadFromFileAsync(path);
        public static AssetBundle LoadFromMemory(byte[] binary) => LoadFromMemory(binary, "bundle");
        internal static AssetBundle LoadFromMemory(byte[] binary, string name)
        {
            var b = new AssetBundle { name = name, bytes = binary ?? new byte[0] };
            s_loaded.Add(b);
            return b;
        }
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) => new AssetBundleCreateRequest { assetBundle = LoadFromMemory(binary) };
        public static AssetBundle CreateFromMemoryImmediate(byte[] binary) => LoadFromMemory(binary);
        public static AssetBundleCreateRequest CreateFromMemory(byte[] binary) => LoadFromMemoryAsync(binary);
        public static AssetBundle CreateFromFile(string path) => LoadFromFile(path);
        public static AssetBundle[] GetAllLoadedAssetBundles() => s_loaded.ToArray();
        public static void UnloadAllAssetBundles(bool unloadAllObjects) { foreach (AssetBundle b in s_loaded.ToArray()) b.Unload(unloadAllObjects); }

        internal static Object Placeholder(Type type, string name)
        {
            if (type == typeof(Object) || type == typeof(GameObject) || type.IsAbstract && type.IsAssignableFrom(typeof(GameObject)))
            {
                var go = new GameObject(name);
                go.SetActive(false);
                GameObject.s_all.Remove(go);
                return go;
            }
            if (typeof(Component).IsAssignableFrom(type))
            {
                var go = (GameObject)Placeholder(typeof(GameObject), name);
                return go.AddComponent(type);
            }
            if (type == typeof(Texture) || type == typeof(Texture2D)) return new Texture2D(4, 4) { name = name };
            if (type == typeof(Material)) return new Material(Shader.Find("Standard")) { name = name };
            if (type == typeof(TextAsset)) return new TextAsset(new byte[0]) { name = name };
            Object o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        /// <summary>
        /// True for any name here, unlike Unity, which checks whether the bundle really holds that
        /// asset.
        /// </summary>
        public bool Contains(string name) => true;
        public string[] GetAllAssetNames() => m_assets.Keys.ToArray();
        public string[] GetAllScenePaths() => new string[0];
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
        public Object LoadAsset(string name, Type type)
        {
            string key = type.FullName + ":" + name;
            if (!m_assets.TryGetValue(key, out Object o)) { m_assets[key] = o = Placeholder(type, name); if (o is GameObject go) BuildPrefab(go, bytes); }
            return o;
        }
        public Object Load(string name) => LoadAsset(name);
        public Object Load(string name, Type type) => LoadAsset(name, type);
        public AssetBundleRequest LoadAssetAsync(string name) => LoadAssetAsync(name, typeof(Object));
        public AssetBundleRequest LoadAssetAsync<T>(string name) => LoadAssetAsync(name, typeof(T));
        public AssetBundleRequest LoadAssetAsync(string name, Type type) { Object o = LoadAsset(name, type); return new AssetBundleRequest { asset = o, allAssets = new[] { o } }; }
        public AssetBundleRequest LoadAsync(string name, Type type) => LoadAssetAsync(name, type);
        /// <summary>A bundle nothing was asked of yet holds its main asset, a placeholder named after the bundle.</summary>
        public Object[] LoadAllAssets() { if (m_assets.Count == 0) { AddBoneNames(); AddVariantCollection(); LoadAsset(name); AddListedShaders(); } return m_assets.Values.ToArray(); }
        public T[] LoadAllAssets<T>() where T : Object => LoadAllAssets().OfType<T>().ToArray();
        public Object[] LoadAllAssets(Type type) => LoadAllAssets().Where(type.IsInstanceOfType).ToArray();
        public Object[] LoadAll() => LoadAllAssets();
        public AssetBundleRequest LoadAllAssetsAsync() { Object[] all = LoadAllAssets(); return new AssetBundleRequest { allAssets = all, asset = all.FirstOrDefault() }; }
        public AssetBundleRequest LoadAllAssetsAsync<T>() => LoadAllAssetsAsync();
        public AssetBundleRequest LoadAllAssetsAsync(Type type) => LoadAllAssetsAsync();
        public void Unload(bool unloadAllLoadedObjects)
        {
            s_loaded.Remove(this);
            if (unloadAllLoadedObjects) foreach (Object o in m_assets.Values) o.m_destroyed = true;
            m_assets.Clear();
        }
    }

    public static partial class Caching
    {
        public static bool ready => true;
        public static bool enabled { get; set; } = true;
        /// <summary>
        /// A fixed 2^32 bytes (4 GiB) here, unlike Unity, which reports the cache's real free
        /// space.
        /// </summary>
        public static long spaceFree => 1L << 32;
        public static long spaceOccupied => 0;
        public static long maximumAvailableDiskSpace { get; set; } = 1L << 32;
        public static bool CleanCache() => true;
        /// <summary>
        /// Always false here, so no version ever counts as cached, unlike Unity, which checks its
        /// download cache.
        /// </summary>
        public static bool IsVersionCached(string url, int version) => false;
    }

    /// <summary>WWW on real HTTP (HttpClient) and file:// access; the work runs on a task and isDone turns true when it ends.</summary>
    public partial class WWW : IDisposable
    {
        static readonly HttpClient s_http = new HttpClient();
        readonly Task m_task;
        byte[] m_bytes;
        public string url { get; }
        public string error { get; private set; }
        public bool isDone => m_task.IsCompleted;
        /// <summary>
        /// Jumps from 0 straight to 1 when the task ends here, unlike Unity, which reports partial
        /// progress during a download.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
        public float uploadProgress => isDone ? 1f : 0f;
        public int bytesDownloaded => m_bytes?.Length ?? 0;
        public Dictionary<string, string> responseHeaders { get; } = new Dictionary<string, string>();
        public ThreadPriority threadPriority { get; set; }
        public byte[] bytes { get { Wait(); return m_bytes ?? new byte[0]; } }
        public string text { get { Wait(); return m_bytes == null ? "" : System.Text.Encoding.UTF8.GetString(m_bytes); } }
        /// <summary>The downloaded image at its own size; null for a failed download or bytes that are no image.</summary>
        public Texture2D texture { get { byte[] b = bytes; var t = new Texture2D(2, 2); return error == null && t.LoadImage(b) ? t : null; } }
        public Texture2D textureNonReadable => texture;
        public AudioClip audioClip => GetAudioClip(false);
        /// <summary>The bundle, named after its file as the stand-in's bundles are.</summary>
        public AssetBundle assetBundle { get { Wait(); return m_bytes == null ? null : AssetBundle.LoadFromMemory(m_bytes, Path.GetFileNameWithoutExtension(url)); } }
        public AudioClip GetAudioClip(bool threeD) => AudioClip.FromFileBytes(url, bytes);
        public AudioClip GetAudioClip(bool threeD, bool stream) => GetAudioClip(threeD);
        public AudioClip GetAudioClip(bool threeD, bool stream, AudioType audioType) => GetAudioClip(threeD);
        public AudioClip GetAudioClipCompressed() => GetAudioClip(false);
        public void LoadImageIntoTexture(Texture2D tex) => tex.LoadImage(bytes);

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form?.data, form?.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            m_task = Task.Run(() => Fetch(url, postData, headers));
        }
        async Task Fetch(string url, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                var uri = new Uri(url.StartsWith("jar:") ? "file://" + PackageEntry(url) : url);
                if (uri.IsFile)
                {
                    if (File.Exists(uri.LocalPath)) m_bytes = File.ReadAllBytes(uri.LocalPath);
                    else error = "Couldn't open file " + uri.LocalPath;
                    return;
                }
                var req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, uri);
                if (postData != null) req.Content = new ByteArrayContent(postData);
                if (headers != null)
                    foreach (var h in headers)
                        if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                        {
                            req.Content.Headers.Remove(h.Key);
                            req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                using HttpResponseMessage resp = await s_http.SendAsync(req).ConfigureAwait(false);
                foreach (var h in resp.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
                m_bytes = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception ex) { error = ex.InnerException?.Message ?? ex.Message; }
        }
        void Wait() { if (!m_task.IsCompleted) m_task.Wait(); }
        /// <summary>A package's entry, jar:file://&lt;package&gt;!/&lt;entry&gt;, is the file &lt;package&gt;/&lt;entry&gt;: the
        /// package stands as a folder. Any other path is given back as it is.</summary>
        internal static string PackageEntry(string path)
        {
            int bang = path.IndexOf("!/");
            return path.StartsWith("jar:file://") && bang > 0 ? Path.Combine(path.Substring(11, bang - 11), path.Substring(bang + 2)) : path;
        }
        public void Dispose() { }
        /// <summary>
        /// Always starts a fresh download here and ignores the version, unlike Unity, which serves
        /// a cached bundle when that version is already stored.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc) => new WWW(url);
        public static string EscapeURL(string s) => Uri.EscapeDataString(s ?? "");
        public static string EscapeURL(string s, System.Text.Encoding e) => EscapeURL(s);
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString((s ?? "").Replace('+', ' '));
        public static string UnEscapeURL(string s, System.Text.Encoding e) => UnEscapeURL(s);
    }

    /// <summary>A form posted by WWW: url-encoded fields, or multipart when binary data is added.</summary>
    public partial class WWWForm
    {
        readonly List<(string name, byte[] data, string file, string mime)> m_fields = new List<(string, byte[], string, string)>();
        readonly string m_boundary = "----StandInBoundary" + Guid.NewGuid().ToString("N");
        bool m_multipart;
        public void AddField(string fieldName, string value) => m_fields.Add((fieldName, System.Text.Encoding.UTF8.GetBytes(value ?? ""), null, null));
        public void AddField(string fieldName, string value, System.Text.Encoding e) => m_fields.Add((fieldName, e.GetBytes(value ?? ""), null, null));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public void AddBinaryData(string fieldName, byte[] contents) => AddBinaryData(fieldName, contents, "file.dat", "application/octet-stream");
        public void AddBinaryData(string fieldName, byte[] contents, string fileName) => AddBinaryData(fieldName, contents, fileName, "application/octet-stream");
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { m_multipart = true; m_fields.Add((fieldName, contents ?? new byte[0], fileName ?? "file.dat", mimeType ?? "application/octet-stream")); }
        public Dictionary<string, string> headers => new Dictionary<string, string>
        {
            { "Content-Type", m_multipart ? "multipart/form-data; boundary=\"" + m_boundary + "\"" : "application/x-www-form-urlencoded" }
        };
        public byte[] data
        {
            get
            {
                var ms = new MemoryStream();
                void Write(string s) { byte[] b = System.Text.Encoding.UTF8.GetBytes(s); ms.Write(b, 0, b.Length); }
                if (!m_multipart)
                {
                    Write(string.Join("&", m_fields.Select(f => Uri.EscapeDataString(f.name) + "=" + Uri.EscapeDataString(System.Text.Encoding.UTF8.GetString(f.data)))));
                    return ms.ToArray();
                }
                foreach (var f in m_fields)
                {
                    Write("--" + m_boundary + "\r\n");
                    Write("Content-Disposition: form-data; name=\"" + f.name + "\"" + (f.file != null ? "; filename=\"" + f.file + "\"" : "") + "\r\n");
                    Write("Content-Type: " + (f.mime ?? "text/plain; charset=\"utf-8\"") + "\r\n\r\n");
                    ms.Write(f.data, 0, f.data.Length);
                    Write("\r\n");
                }
                Write("--" + m_boundary + "--\r\n");
                return ms.ToArray();
            }
        }
    }
}
