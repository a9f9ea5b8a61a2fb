// Unity engine stand-in: cameras, lights, renderers, colliders, character controller, animation,
// particles and audio. They keep what is set on them; nothing is drawn, simulated or heard.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unity component and physics types that store their settings and answer queries without an
    /// engine. Cameras map points between world, viewport and screen space through their own view
    /// and projection matrices. Renderers and colliders work out world bounds from their
    /// transforms, and Physics casts rays against those bounds for the colliders found in the
    /// scene. CharacterController.Move uses those ray casts to land on colliders below it.
    /// Animation and Animator record which state was asked to play, while particle and audio
    /// sources track only their play flags.
    /// </summary>
    public enum CameraClearFlags { Skybox = 1, Color = 2, SolidColor = 2, Depth = 3, Nothing = 4 }
    [Flags] public enum DepthTextureMode { None = 0, Depth = 1, DepthNormals = 2, MotionVectors = 4 }
    public enum RenderingPath { UsePlayerSettings = -1, VertexLit = 0, Forward = 1, DeferredLighting = 2, DeferredShading = 3 }
    public enum LightType { Spot, Directional, Point, Area }
    public enum LightShadows { None, Hard, Soft }
    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum QueueMode { CompleteOthers = 0, PlayNow = 2 }
    public enum AnimationBlendMode { Blend, Additive }
    public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }
    public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
    public enum AnimatorUpdateMode { Normal, AnimatePhysics, UnscaledTime }
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }
    public enum QueryTriggerInteraction { UseGlobal, Ignore, Collide }
    public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }

    public partial struct LayerMask
    {
        int m_Mask;
        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator int(LayerMask mask) => mask.m_Mask;
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };
        /// <summary>
        /// Only these built-in names are known, so any layer named in the project's tag settings
        /// gives -1 here, unlike Unity, which returns its index.
        /// </summary>
        static readonly string[] s_names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string layerName) { int i = Array.IndexOf(s_names, layerName); return i; }
        public static string LayerToName(int layer) => layer >= 0 && layer < s_names.Length ? s_names[layer] : "";
        public static int GetMask(params string[] layerNames) { int m = 0; foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
    }

    public partial class Camera : Behaviour
    {
        static readonly List<Camera> s_cameras = new List<Camera>();
        public Camera() { s_cameras.Add(this); }
        public static Camera main => s_cameras.FirstOrDefault(c => IsAlive(c) && c.isActiveAndEnabled && c.CompareTag("MainCamera"));
        /// <summary>
        /// This is always the same as main here, unlike Unity, where current is the camera that is
        /// rendering at that moment.
        /// </summary>
        public static Camera current => main;
        public static Camera[] allCameras => s_cameras.Where(c => IsAlive(c) && c.isActiveAndEnabled).ToArray();
        public static int allCamerasCount => allCameras.Length;
        public static int GetAllCameras(Camera[] cameras) { Camera[] all = allCameras; Array.Copy(all, cameras, Math.Min(all.Length, cameras.Length)); return Math.Min(all.Length, cameras.Length); }
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public int eventMask { get; set; } = -1;
        public float[] layerCullDistances { get; set; } = new float[32];
        public bool layerCullSpherical { get; set; }
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
        public Rect pixelRect { get => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height); }
        public int pixelWidth => (int)pixelRect.width;
        public int pixelHeight => (int)pixelRect.height;
        public float aspect { get => m_aspect ?? (pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f); set => m_aspect = value; }
        float? m_aspect;
        public RenderTexture targetTexture { get; set; }
        public DepthTextureMode depthTextureMode { get; set; }
        public RenderingPath renderingPath { get; set; } = RenderingPath.UsePlayerSettings;
        public bool allowHDR { get; set; }
        public bool hdr { get => allowHDR; set => allowHDR = value; }
        public bool allowMSAA { get; set; }
        public bool useOcclusionCulling { get; set; } = true;
        public Matrix4x4 worldToCameraMatrix => Matrix4x4.Scale(new Vector3(1, 1, -1)) * transform.worldToLocalMatrix;
        public Matrix4x4 projectionMatrix
        {
            get => m_projection ?? (orthographic ? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane) : Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane));
            set => m_projection = value;
        }
        Matrix4x4? m_projection;
        public void ResetProjectionMatrix() => m_projection = null;
        public void ResetAspect() => m_aspect = null;
        public Matrix4x4 cameraToWorldMatrix => worldToCameraMatrix.inverse;
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 v = worldToCameraMatrix.MultiplyPoint3x4(p);
            Vector4 c = projectionMatrix * new Vector4(v.x, v.y, v.z, 1f);
            float w = Mathf.Abs(c.w) < 1e-8f ? 1f : c.w;
            return new Vector3((c.x / w + 1f) * 0.5f, (c.y / w + 1f) * 0.5f, -v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            Vector4 ndc = new Vector4(p.x * 2f - 1f, p.y * 2f - 1f, 0.95f, 1f);
            Vector3 onPlane = (projectionMatrix * worldToCameraMatrix).inverse.MultiplyPoint(ndc);
            Vector3 origin = orthographic ? onPlane - transform.forward * Vector3.Dot(onPlane - transform.position, transform.forward) : transform.position;
            Vector3 dir = orthographic ? transform.forward : (onPlane - origin).normalized;
            float along = Vector3.Dot(dir, transform.forward);
            return origin + dir * (p.z / (Mathf.Abs(along) < 1e-6f ? 1f : along));
        }
        public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 v = WorldToViewportPoint(p); return new Vector3(pixelRect.x + v.x * pixelWidth, pixelRect.y + v.y * pixelHeight, v.z); }
        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));
        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3((p.x - pixelRect.x) / Math.Max(1, pixelWidth), (p.y - pixelRect.y) / Math.Max(1, pixelHeight), p.z);
        public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(pixelRect.x + p.x * pixelWidth, pixelRect.y + p.y * pixelHeight, p.z);
        public Ray ViewportPointToRay(Vector3 p)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            Vector3 far = ViewportToWorldPoint(new Vector3(p.x, p.y, farClipPlane));
            return new Ray(near, far - near);
        }
        public Ray ScreenPointToRay(Vector3 p) => ViewportPointToRay(ScreenToViewportPoint(p));
        public void Render() { }
        public void RenderWithShader(Shader shader, string replacementTag) { }
        public void SetReplacementShader(Shader shader, string replacementTag) { }
        public void ResetReplacementShader() { }
        public void CopyFrom(Camera other)
        {
            fieldOfView = other.fieldOfView; nearClipPlane = other.nearClipPlane; farClipPlane = other.farClipPlane; orthographic = other.orthographic;
            orthographicSize = other.orthographicSize; depth = other.depth; cullingMask = other.cullingMask; clearFlags = other.clearFlags;
            backgroundColor = other.backgroundColor; rect = other.rect; targetTexture = other.targetTexture;
        }
        readonly List<(Rendering.CameraEvent, Rendering.CommandBuffer)> m_buffers = new List<(Rendering.CameraEvent, Rendering.CommandBuffer)>();
        public void AddCommandBuffer(Rendering.CameraEvent evt, Rendering.CommandBuffer buffer) => m_buffers.Add((evt, buffer));
        public void RemoveCommandBuffer(Rendering.CameraEvent evt, Rendering.CommandBuffer buffer) => m_buffers.Remove((evt, buffer));
        public void RemoveCommandBuffers(Rendering.CameraEvent evt) => m_buffers.RemoveAll(b => b.Item1 == evt);
        public void RemoveAllCommandBuffers() => m_buffers.Clear();
        public Rendering.CommandBuffer[] GetCommandBuffers(Rendering.CameraEvent evt) => m_buffers.Where(b => b.Item1 == evt).Select(b => b.Item2).ToArray();
    }
    public partial class GUILayer : Behaviour { }
    public partial class FlareLayer : Behaviour { }

    public partial class Light : Behaviour
    {
        public LightType type { get; set; } = LightType.Point;
        public Color color { get; set; } = Color.white;
        public float intensity { get; set; } = 1f;
        public float range { get; set; } = 10f;
        public float spotAngle { get; set; } = 30f;
        public LightShadows shadows { get; set; }
        public float shadowStrength { get; set; } = 1f;
        public float shadowBias { get; set; } = 0.05f;
        public int cullingMask { get; set; } = -1;
        public Texture cookie { get; set; }
        public float bounceIntensity { get; set; } = 1f;
    }

    public partial class Renderer : Component
    {
        Material[] m_materials = new Material[0];
        bool m_instanced;
        public bool enabled { get; set; } = true;
        /// <summary>
        /// This is true whenever the renderer is enabled and its object is active, unlike Unity,
        /// which needs some camera to actually see the renderer.
        /// </summary>
        public bool isVisible => enabled && gameObject.activeInHierarchy;
        public Rendering.ShadowCastingMode shadowCastingMode { get; set; } = Rendering.ShadowCastingMode.On;
        public bool castShadows { get => shadowCastingMode != Rendering.ShadowCastingMode.Off; set => shadowCastingMode = value ? Rendering.ShadowCastingMode.On : Rendering.ShadowCastingMode.Off; }
        public bool receiveShadows { get; set; } = true;
        public int sortingOrder { get; set; }
        public int sortingLayerID { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int lightmapIndex { get; set; } = -1;
        public Vector4 lightmapScaleOffset { get; set; }
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public Matrix4x4 localToWorldMatrix => transform.localToWorldMatrix;
        public Matrix4x4 worldToLocalMatrix => transform.worldToLocalMatrix;
        public Material sharedMaterial { get => m_materials.Length > 0 ? m_materials[0] : null; set => sharedMaterials = new[] { value }; }
        public Material[] sharedMaterials { get => (Material[])m_materials.Clone(); set { m_materials = (Material[])value.Clone(); m_instanced = false; } }
        /// <summary>As in Unity, reading material makes this renderer's own copies of its materials.</summary>
        public Material material { get { Instance(); return sharedMaterial; } set => sharedMaterial = value; }
        public Material[] materials { get { Instance(); return sharedMaterials; } set => sharedMaterials = value; }
        void Instance()
        {
            if (m_instanced) return;
            m_instanced = true;
            m_materials = m_materials.Select(m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }).ToArray();
        }
        MaterialPropertyBlock m_block;
        public void SetPropertyBlock(MaterialPropertyBlock properties) => m_block = properties;
        /// <summary>
        /// The body is empty, so dest keeps whatever it held, unlike Unity, which copies the block
        /// set on this renderer into it.
        /// </summary>
        public void GetPropertyBlock(MaterialPropertyBlock dest) { }
    }
    public partial class MeshRenderer : Renderer
    {
        public Mesh additionalVertexStreams { get; set; }
        /// <summary>
        /// Mesh bounds are scaled but not rotated, unlike Unity, whose world bounds enclose the
        /// rotated mesh.
        /// </summary>
        public override Bounds bounds { get { Mesh m = GetComponent<MeshFilter>()?.sharedMesh; return m == null ? base.bounds : new Bounds(transform.TransformPoint(m.bounds.center), Vector3.Scale(m.bounds.size, transform.lossyScale)); } }
    }
    public partial class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
        public Transform[] bones { get; set; } = new Transform[0];
        public Transform rootBone { get; set; }
        public bool updateWhenOffscreen { get; set; }
        public Bounds localBounds { get; set; }
        public int quality { get; set; }
        /// <summary>
        /// This copies the unposed shared mesh, unlike Unity, which bakes the current skinned pose
        /// and blend shapes.
        /// </summary>
        public void BakeMesh(Mesh mesh) { if (sharedMesh != null) { mesh.vertices = sharedMesh.vertices; mesh.triangles = sharedMesh.triangles; mesh.uv = sharedMesh.uv; } }
        /// <summary>
        /// Weights are not stored, so reads always give 0, unlike Unity, which returns the weight
        /// last set.
        /// </summary>
        public float GetBlendShapeWeight(int index) => 0f;
        public void SetBlendShapeWeight(int index, float value) { }
    }
    public partial class MeshFilter : Component
    {
        Mesh m_mesh;
        public Mesh sharedMesh { get => m_mesh; set => m_mesh = value; }
        /// <summary>
        /// This returns the shared mesh itself and creates a new one only when none is set, unlike
        /// Unity, which gives a copy private to this filter.
        /// </summary>
        public Mesh mesh { get => m_mesh ?? (m_mesh = new Mesh()); set => m_mesh = value; }
    }
    public partial class LineRenderer : Renderer
    {
        Vector3[] m_positions = new Vector3[0];
        public int positionCount { get => m_positions.Length; set => Array.Resize(ref m_positions, value); }
        public int numPositions { get => positionCount; set => positionCount = value; }
        public bool useWorldSpace { get; set; } = true;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public void SetVertexCount(int count) => positionCount = count;
        public void SetPosition(int index, Vector3 position) => m_positions[index] = position;
        public Vector3 GetPosition(int index) => m_positions[index];
        /// <summary>
        /// Replacing the array also changes positionCount to the length of positions, unlike Unity,
        /// where positionCount must be set separately.
        /// </summary>
        public void SetPositions(Vector3[] positions) => m_positions = (Vector3[])positions.Clone();
        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
    }
    public partial class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        public bool autodestruct { get; set; }
        public void Clear() { }
    }
    public partial class Projector : Behaviour
    {
        public Material material { get; set; }
        public float nearClipPlane { get; set; } = 0.1f;
        public float farClipPlane { get; set; } = 100f;
        public float fieldOfView { get; set; } = 60f;
        public float aspectRatio { get; set; } = 1f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 10f;
        public int ignoreLayers { get; set; }
    }

    public partial class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        /// <summary>
        /// material and sharedMaterial are stored independently, unlike Unity, where setting
        /// sharedMaterial also changes what material returns.
        /// </summary>
        public PhysicMaterial material { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
        public Vector3 ClosestPointOnBounds(Vector3 position) => bounds.ClosestPoint(position);
        /// <summary>
        /// The point is clamped to the axis-aligned bounds, unlike Unity, which finds the closest
        /// point on the collider's actual shape.
        /// </summary>
        public Vector3 ClosestPoint(Vector3 position) => bounds.ClosestPoint(position);
        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            if (!enabled || !bounds.IntersectRay(ray, out float d) || d > maxDistance) return false;
            // The normal always points back along the ray, unlike Unity, which reports the normal
            // of the surface that was hit.
            hitInfo = new RaycastHit { point = ray.GetPoint(d), distance = d, collider = this, normal = -ray.direction };
            return true;
        }
    }
    public partial class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale));
    }
    public partial class SphereCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        /// <summary>
        /// Only the x scale sizes the sphere, unlike Unity, which uses the largest absolute axis of
        /// the scale.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.one * radius * 2f * transform.lossyScale.x);
    }
    public partial class CapsuleCollider : Collider
    {
        public Vector3 center { get; set; }
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public int direction { get; set; } = 1;
        /// <summary>
        /// The box is always upright along y whatever direction holds, unlike Unity, which aligns
        /// the capsule with the axis direction selects.
        /// </summary>
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Vector3.Scale(new Vector3(radius * 2f, height, radius * 2f), transform.lossyScale));
    }
    public partial class MeshCollider : Collider
    {
        public Mesh sharedMesh { get; set; }
        public bool convex { get; set; }
        public override Bounds bounds => sharedMesh == null ? base.bounds : new Bounds(transform.TransformPoint(sharedMesh.bounds.center), Vector3.Scale(sharedMesh.bounds.size, transform.lossyScale));
    }
    public partial class TerrainCollider : Collider { }
    public partial class WheelCollider : Collider { }

    /// <summary>Moves its transform by the motion asked for; the stand-in has no geometry to collide with, so the ground is y = 0 only for isGrounded.</summary>
    public partial class CharacterController : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        public Vector3 center { get; set; }
        public float slopeLimit { get; set; } = 45f;
        public float stepOffset { get; set; } = 0.3f;
        public float skinWidth { get; set; } = 0.08f;
        public float minMoveDistance { get; set; } = 0.001f;
        public bool detectCollisions { get; set; } = true;
        public bool enableOverlapRecovery { get; set; } = true;
        public Vector3 velocity { get; private set; }
        public bool isGrounded { get; private set; }
        public CollisionFlags collisionFlags { get; private set; }
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), new Vector3(radius * 2f, height, radius * 2f));
        public CollisionFlags Move(Vector3 motion)
        {
            if (motion.magnitude < minMoveDistance) return collisionFlags = CollisionFlags.None;
            Vector3 from = transform.position;
            transform.position += motion;
            // Another collider under the feet stops a move downwards there, as the ground does.
            // A move that finds nothing under the feet is not grounded (walking off a step, it falls).
            Vector3 to = transform.position;
            isGrounded = false;
            foreach (RaycastHit h in Physics.RaycastAll(new Vector3(to.x, from.y + stepOffset, to.z), Vector3.down, stepOffset - Mathf.Min(motion.y, 0f), Physics.AllLayers))
                if (!h.collider.transform.IsChildOf(transform) && !h.collider.isTrigger) { transform.position = new Vector3(to.x, Mathf.Max(to.y, h.point.y), to.z); isGrounded = motion.y <= 0f; break; }
            velocity = Time.deltaTime > 0f ? (transform.position - from) / Time.deltaTime : Vector3.zero;
            return collisionFlags = isGrounded ? CollisionFlags.Below : CollisionFlags.None;
        }
        /// <summary>
        /// Gravity is not applied, and isGrounded and the result are always true, unlike Unity,
        /// which reports whether the controller actually touched ground.
        /// </summary>
        public bool SimpleMove(Vector3 speed)
        {
            Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime);
            isGrounded = true;
            return true;
        }
    }

    public partial class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool detectCollisions { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        /// <summary>
        /// The transform moves immediately, unlike Unity, which moves a body by interpolation
        /// during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion r) => transform.rotation = r;
        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        /// <summary>
        /// Velocity is stored but never moves the transform, and gravity is never added, so nothing
        /// falls or drifts.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode) => velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / (mode == ForceMode.Impulse ? mass : 1f) : force * Time.fixedDeltaTime / (mode == ForceMode.Force ? mass : 1f);
        /// <summary>
        /// Torque and explosions have no effect here, unlike Unity, which changes the body's
        /// angular or linear velocity.
        /// </summary>
        public void AddTorque(Vector3 torque) { }
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { }
        public void Sleep() { }
        public void WakeUp() { }
    }

    public partial struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; set; }
        public Transform transform => collider?.transform;
        public Rigidbody rigidbody => collider?.attachedRigidbody;
        public Vector2 textureCoord { get; set; }
        public Vector3 barycentricCoordinate { get; set; }
        public int triangleIndex { get; set; }
    }

    /// <summary>Ray casts against the bounds of the enabled colliders in the scene.</summary>
    public static partial class Physics
    {
        public const int DefaultRaycastLayers = -5;
        public const int AllLayers = -1;
        public const int IgnoreRaycastLayer = 4;
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers, QueryTriggerInteraction q = QueryTriggerInteraction.UseGlobal)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Object.FindObjectsOfType<Collider>())
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Raycast(ray, out RaycastHit h, maxDistance)) hits.Add(h);
            // Hits are sorted nearest first, unlike Unity, whose RaycastAll makes no promise about
            // their order.
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => RaycastAll(new Ray(origin, direction), maxDistance, layerMask);
        public static bool Raycast(Ray ray) => RaycastAll(ray).Length > 0;
        public static bool Raycast(Ray ray, float maxDistance) => RaycastAll(ray, maxDistance).Length > 0;
        public static bool Raycast(Ray ray, float maxDistance, int layerMask) => RaycastAll(ray, maxDistance, layerMask).Length > 0;
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance, DefaultRaycastLayers);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            RaycastHit[] hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.FirstOrDefault();
            return hits.Length > 0;
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask, QueryTriggerInteraction q) => Raycast(ray, out hitInfo, maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction) => Raycast(new Ray(origin, direction));
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) => Raycast(new Ray(origin, direction), maxDistance);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) => Raycast(new Ray(origin, direction), maxDistance, layerMask);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) => Raycast(new Ray(origin, direction), out hitInfo);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) => Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);
        public static bool Linecast(Vector3 start, Vector3 end) => Raycast(start, end - start, (end - start).magnitude);
        public static bool Linecast(Vector3 start, Vector3 end, int layerMask) => Raycast(start, end - start, (end - start).magnitude, layerMask);
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) => Raycast(start, end - start, out hitInfo, (end - start).magnitude);
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) => Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
        public static Collider[] OverlapSphere(Vector3 position, float radius) => OverlapSphere(position, radius, AllLayers);
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
            => Object.FindObjectsOfType<Collider>().Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && c.bounds.SqrDistance(position) <= radius * radius).ToArray();
        /// <summary>
        /// The radius is ignored, so this is a thin ray cast, unlike Unity, which sweeps a sphere
        /// along the ray.
        /// </summary>
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance) => Raycast(ray, out hitInfo, maxDistance);
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask) => Raycast(ray, out hitInfo, maxDistance, layerMask);
        public static bool CheckSphere(Vector3 position, float radius) => OverlapSphere(position, radius).Length > 0;
        public static void IgnoreCollision(Collider a, Collider b) { }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore) { }
        public static void IgnoreLayerCollision(int layer1, int layer2) { }
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }
    }

    public partial class AnimationEvent
    {
        public string functionName { get; set; } = "";
        public string stringParameter { get; set; } = "";
        public float floatParameter { get; set; }
        public int intParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public float time { get; set; }
        public AnimationState animationState { get; set; }
        public AnimatorStateInfo animatorStateInfo { get; set; }
        public AnimatorClipInfo animatorClipInfo { get; set; }
    }

    public partial class AnimationState : TrackedReference
    {
        public AnimationClip clip { get; set; }
        public string name { get; set; }
        public bool enabled { get; set; }
        public float weight { get; set; }
        public WrapMode wrapMode { get; set; }
        public float time { get; set; }
        public float normalizedTime { get => length > 0 ? time / length : 0f; set => time = value * length; }
        public float speed { get; set; } = 1f;
        public float normalizedSpeed { get => length > 0 ? speed / length : 0f; set => speed = value * length; }
        public float length => clip?.length ?? 0f;
        public int layer { get; set; }
        public AnimationBlendMode blendMode { get; set; }
        public void AddMixingTransform(Transform mix) { }
        public void AddMixingTransform(Transform mix, bool recursive) { }
        public void RemoveMixingTransform(Transform mix) { }
    }
    public partial class TrackedReference { }

    /// <summary>Legacy animation: keeps its clips and states; playing marks a state enabled, nothing moves.</summary>
    public partial class Animation : Behaviour, IEnumerable
    {
        readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        public AnimationClip clip { get; set; }
        public bool playAutomatically { get; set; } = true;
        public WrapMode wrapMode { get; set; }
        public bool animatePhysics { get; set; }
        public AnimationCullingType cullingType { get; set; }
        public Bounds localBounds { get; set; }
        public bool isPlaying => m_states.Values.Any(s => s.enabled);
        public AnimationState this[string name] => m_states.TryGetValue(name, out AnimationState s) ? s : null;
        public int GetClipCount() => m_states.Count;
        public IEnumerator GetEnumerator() => m_states.Values.ToList().GetEnumerator();
        public void AddClip(AnimationClip clip, string newName) => m_states[newName] = new AnimationState { clip = clip, name = newName, weight = 1f };
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame) => AddClip(clip, newName);
        public void AddClip(AnimationClip clip, string newName, int firstFrame, int lastFrame, bool addLoopFrame) => AddClip(clip, newName);
        public void RemoveClip(AnimationClip clip) { foreach (string k in m_states.Where(kv => kv.Value.clip == clip).Select(kv => kv.Key).ToList()) m_states.Remove(k); }
        public void RemoveClip(string clipName) => m_states.Remove(clipName);
        public AnimationClip GetClip(string name) => this[name]?.clip;
        public bool IsPlaying(string name) => this[name]?.enabled ?? false;
        /// <summary>
        /// This finds the default clip only if it was added under its own name with AddClip, unlike
        /// Unity, which also plays a clip that is only assigned to clip.
        /// </summary>
        public bool Play() => clip != null && Play(clip.name);
        public bool Play(PlayMode mode) => Play();
        public bool Play(string animation) => Play(animation, PlayMode.StopSameLayer);
        public bool Play(string animation, PlayMode mode)
        {
            AnimationState s = this[animation];
            if (s == null) return false;
            foreach (AnimationState o in m_states.Values) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) o.enabled = false;
            s.enabled = true; s.time = 0f;
            return true;
        }
        public void CrossFade(string animation) => Play(animation);
        public void CrossFade(string animation, float fadeLength) => Play(animation);
        public void CrossFade(string animation, float fadeLength, PlayMode mode) => Play(animation, mode);
        /// <summary>
        /// This plays at once and stops other states on the same layer, unlike Unity, which waits
        /// for the states already playing to finish.
        /// </summary>
        public AnimationState CrossFadeQueued(string animation) { Play(animation); return this[animation]; }
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue) { Play(animation); return this[animation]; }
        public AnimationState PlayQueued(string animation) { Play(animation); return this[animation]; }
        public AnimationState PlayQueued(string animation, QueueMode queue) { Play(animation); return this[animation]; }
        public void Blend(string animation) { }
        public void Blend(string animation, float targetWeight) { }
        public void Blend(string animation, float targetWeight, float fadeLength) { }
        public void Stop() { foreach (AnimationState s in m_states.Values) s.enabled = false; }
        public void Stop(string name) { AnimationState s = this[name]; if (s != null) s.enabled = false; }
        public void Rewind() { foreach (AnimationState s in m_states.Values) s.time = 0f; }
        public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
        public void Sample() { }
    }

    public partial struct AnimatorStateInfo
    {
        internal int m_hash;
        internal float m_normalizedTime, m_length;
        internal bool m_loop;
        public int fullPathHash => m_hash;
        /// <summary>
        /// Short name and full path give the same value here, unlike Unity, where the full path
        /// hash also includes the layer name.
        /// </summary>
        public int shortNameHash => m_hash;
        public int nameHash => m_hash;
        public float normalizedTime => m_normalizedTime;
        public float length => m_length;
        public float speed => 1f;
        public float speedMultiplier => 1f;
        public int tagHash => 0;
        public bool loop => m_loop;
        public bool IsName(string name) => Animator.StringToHash(name) == m_hash;
        public bool IsTag(string tag) => false;
    }
    public partial struct AnimatorClipInfo
    {
        public AnimationClip clip { get; set; }
        public float weight { get; set; }
    }
    public partial struct AnimatorTransitionInfo
    {
        public int nameHash => 0;
        public float normalizedTime => 0f;
        public bool IsName(string name) => false;
    }
    public enum AnimatorControllerParameterType { Float = 1, Int = 3, Bool = 4, Trigger = 9 }
    public partial class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
        public int nameHash => Animator.StringToHash(name);
    }

    /// <summary>Keeps its parameters and the state asked for by Play/CrossFade; nothing is animated.</summary>
    public partial class Animator : Behaviour
    {
        readonly Dictionary<int, object> m_params = new Dictionary<int, object>();
        readonly Dictionary<int, int> m_layerState = new Dictionary<int, int>();
        readonly Dictionary<int, float> m_layerStart = new Dictionary<int, float>();
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public Avatar avatar { get; set; }
        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool isInitialized => true;
        public bool hasBoundPlayables => false;
        public int layerCount => 1;
        public bool logWarnings { get; set; } = true;
        public bool keepAnimatorControllerStateOnDisable { get; set; }
        public Vector3 deltaPosition => Vector3.zero;
        public Quaternion deltaRotation => Quaternion.identity;
        /// <summary>
        /// This is always empty, even after parameters have been set, unlike Unity, which lists the
        /// controller's parameters.
        /// </summary>
        public AnimatorControllerParameter[] parameters => new AnimatorControllerParameter[0];
        public int parameterCount => m_params.Count;
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "") { h ^= c; h *= 16777619; }
                return (int)h;
            }
        }
        T Get<T>(int id) => m_params.TryGetValue(id, out object v) && v is T t ? t : default;
        public void SetFloat(string name, float value) => m_params[StringToHash(name)] = value;
        public void SetFloat(int id, float value) => m_params[id] = value;
        /// <summary>
        /// The damping is ignored and the value is set at once, unlike Unity, which moves toward it
        /// over dampTime.
        /// </summary>
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => SetFloat(name, value);
        public void SetFloat(int id, float value, float dampTime, float deltaTime) => SetFloat(id, value);
        public float GetFloat(string name) => Get<float>(StringToHash(name));
        public float GetFloat(int id) => Get<float>(id);
        public void SetInteger(string name, int value) => m_params[StringToHash(name)] = value;
        public void SetInteger(int id, int value) => m_params[id] = value;
        public int GetInteger(string name) => Get<int>(StringToHash(name));
        public int GetInteger(int id) => Get<int>(id);
        public void SetBool(string name, bool value) => m_params[StringToHash(name)] = value;
        public void SetBool(int id, bool value) => m_params[id] = value;
        public bool GetBool(string name) => Get<bool>(StringToHash(name));
        public bool GetBool(int id) => Get<bool>(id);
        /// <summary>
        /// The trigger stays true until ResetTrigger is called, unlike Unity, where a transition
        /// that uses the trigger consumes it.
        /// </summary>
        public void SetTrigger(string name) => m_params[StringToHash(name)] = true;
        public void SetTrigger(int id) => m_params[id] = true;
        public void ResetTrigger(string name) => m_params[StringToHash(name)] = false;
        public void ResetTrigger(int id) => m_params[id] = false;
        public void Play(string stateName) => Play(StringToHash(stateName), -1, 0f);
        public void Play(string stateName, int layer) => Play(StringToHash(stateName), layer, 0f);
        public void Play(string stateName, int layer, float normalizedTime) => Play(StringToHash(stateName), layer, normalizedTime);
        public void Play(int stateNameHash) => Play(stateNameHash, -1, 0f);
        public void Play(int stateNameHash, int layer) => Play(stateNameHash, layer, 0f);
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            int l = Math.Max(0, layer);
            m_layerState[l] = stateNameHash;
            m_layerStart[l] = Time.time - (float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime);
            FrameLoop.AddAnimationEvents(this, l, stateNameHash, m_layerStart[l]);
        }
        public void PlayInFixedTime(string stateName, int layer = -1, float fixedTime = 0f) => Play(stateName, layer, 0f);
        public void CrossFade(string stateName, float transitionDuration) => Play(stateName);
        public void CrossFade(string stateName, float transitionDuration, int layer) => Play(stateName, layer);
        public void CrossFade(string stateName, float transitionDuration, int layer, float normalizedTime) => Play(stateName, layer, normalizedTime);
        public void CrossFade(int stateNameHash, float transitionDuration) => Play(stateNameHash);
        public void CrossFade(int stateNameHash, float transitionDuration, int layer) => Play(stateNameHash, layer);
        public void CrossFade(int stateNameHash, float transitionDuration, int layer, float normalizedTime) => Play(stateNameHash, layer, normalizedTime);
        public void CrossFadeInFixedTime(string stateName, float transitionDuration) => Play(stateName);
        public void CrossFadeInFixedTime(string stateName, float transitionDuration, int layer) => Play(stateName, layer);
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            m_layerState.TryGetValue(layerIndex, out int hash);
            m_layerStart.TryGetValue(layerIndex, out float start);
            // Here normalizedTime is the seconds since Play times speed, as though every state
            // lasted one second: for example 2.5 s at speed 2 gives 5. Unity instead divides by
            // the clip length.
            return new AnimatorStateInfo { m_hash = hash, m_length = 1f, m_normalizedTime = (Time.time - start) * speed };
        }
        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex) => new AnimatorStateInfo();
        public AnimatorTransitionInfo GetAnimatorTransitionInfo(int layerIndex) => new AnimatorTransitionInfo();
        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[0];
        public AnimatorClipInfo[] GetNextAnimatorClipInfo(int layerIndex) => new AnimatorClipInfo[0];
        public bool IsInTransition(int layerIndex) => false;
        public bool HasState(int layerIndex, int stateID) => true;
        public float GetLayerWeight(int layerIndex) => 1f;
        public void SetLayerWeight(int layerIndex, float weight) { }
        public string GetLayerName(int layerIndex) => "Base Layer";
        public int GetLayerIndex(string layerName) => 0;
        public Transform GetBoneTransform(HumanBodyBones humanBoneId) => null;
        public void Rebind() { m_params.Clear(); m_layerState.Clear(); }
        public void Update(float deltaTime) { }
        public void StopPlayback() { }
        public void StartPlayback() { }
    }
    public partial class Avatar : Object { public bool isValid => true; public bool isHuman => false; }
    public enum HumanBodyBones { Hips = 0, Spine = 7, Chest = 8, Neck = 9, Head = 10, LeftHand = 17, RightHand = 18, LastBone = 55 }

    public partial class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public bool isPaused { get; private set; }
        public bool isEmitting => isPlaying;
        /// <summary>
        /// No particles are ever simulated, so the count is always 0, unlike Unity, which counts
        /// the live ones.
        /// </summary>
        public int particleCount => 0;
        public float time { get; set; }
        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startRotation { get; set; }
        public Color startColor { get; set; } = Color.white;
        public float playbackSpeed { get; set; } = 1f;
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;
        public int maxParticles { get; set; } = 1000;
        public float gravityModifier { get; set; }
        public uint randomSeed { get; set; }
        public ParticleSystemSimulationSpace simulationSpace { get; set; }
        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);
        IEnumerable<ParticleSystem> Self(bool withChildren) => withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        public void Play() => Play(true);
        public void Play(bool withChildren) { foreach (ParticleSystem p in Self(withChildren)) { p.isPlaying = true; p.isPaused = false; } }
        public void Stop() => Stop(true);
        /// <summary>
        /// Stopping makes IsAlive false at once, unlike Unity, whose stopped systems stay alive
        /// until the particles already emitted die.
        /// </summary>
        public void Stop(bool withChildren) { foreach (ParticleSystem p in Self(withChildren)) { p.isPlaying = false; p.isPaused = false; } }
        public void Stop(bool withChildren, ParticleSystemStopBehavior stopBehavior) => Stop(withChildren);
        public void Pause() => Pause(true);
        public void Pause(bool withChildren) { foreach (ParticleSystem p in Self(withChildren)) { p.isPaused = true; p.isPlaying = false; } }
        public void Clear() => Clear(true);
        public void Clear(bool withChildren) { }
        public void Simulate(float t) => Simulate(t, true, true);
        public void Simulate(float t, bool withChildren) => Simulate(t, withChildren, true);
        public void Simulate(float t, bool withChildren, bool restart) { foreach (ParticleSystem p in Self(withChildren)) p.time = restart ? t : p.time + t; }
        public void Emit(int count) { }
        public bool IsAlive() => IsAlive(true);
        public bool IsAlive(bool withChildren) => Self(withChildren).Any(p => p.isPlaying);
        public partial struct MainModule
        {
            readonly ParticleSystem m_ps;
            internal MainModule(ParticleSystem ps) { m_ps = ps; }
            public float duration { get => m_ps.duration; set => m_ps.duration = value; }
            public bool loop { get => m_ps.loop; set => m_ps.loop = value; }
            public bool playOnAwake { get => m_ps.playOnAwake; set => m_ps.playOnAwake = value; }
            public float simulationSpeed { get => m_ps.playbackSpeed; set => m_ps.playbackSpeed = value; }
            public MinMaxCurve startDelay { get => m_ps.startDelay; set => m_ps.startDelay = value.constant; }
            public MinMaxCurve startLifetime { get => m_ps.startLifetime; set => m_ps.startLifetime = value.constant; }
            public MinMaxCurve startSpeed { get => m_ps.startSpeed; set => m_ps.startSpeed = value.constant; }
            public MinMaxCurve startSize { get => m_ps.startSize; set => m_ps.startSize = value.constant; }
            public MinMaxGradient startColor { get => m_ps.startColor; set => m_ps.startColor = value.color; }
            public int maxParticles { get => m_ps.maxParticles; set => m_ps.maxParticles = value; }
            public ParticleSystemScalingMode scalingMode { get; set; }
            public ParticleSystemSimulationSpace simulationSpace { get => m_ps.simulationSpace; set => m_ps.simulationSpace = value; }
        }
        public partial struct EmissionModule
        {
            readonly ParticleSystem m_ps;
            internal EmissionModule(ParticleSystem ps) { m_ps = ps; }
            public bool enabled { get => m_ps.enableEmission; set => m_ps.enableEmission = value; }
            public MinMaxCurve rateOverTime { get => m_ps.emissionRate; set => m_ps.emissionRate = value.constant; }
        }
        public partial struct MinMaxCurve
        {
            public float constant { get; set; }
            public float constantMin { get; set; }
            public float constantMax { get; set; }
            public MinMaxCurve(float c) { constant = c; constantMin = c; constantMax = c; }
            public static implicit operator MinMaxCurve(float c) => new MinMaxCurve(c);
        }
        public partial struct MinMaxGradient
        {
            public Color color { get; set; }
            public MinMaxGradient(Color c) { color = c; }
            public static implicit operator MinMaxGradient(Color c) => new MinMaxGradient(c);
        }
    }
    public enum ParticleSystemSimulationSpace { Local, World, Custom }
    public enum ParticleSystemScalingMode { Hierarchy, Local, Shape }
    public enum ParticleSystemStopBehavior { StopEmittingAndClear, StopEmitting }
    public partial class ParticleSystemRenderer : Renderer { public Mesh mesh { get; set; } }

    public partial class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }
        public float time { get; set; }
        public int timeSamples { get; set; }
        public int priority { get; set; } = 128;
        public float spatialBlend { get; set; }
        public float panStereo { get; set; }
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;
        public AudioRolloffMode rolloffMode { get; set; }
        public bool bypassEffects { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public bool ignoreListenerPause { get; set; }
        public float dopplerLevel { get; set; } = 1f;
        /// <summary>
        /// isPlaying stays true until Stop or Pause is called, unlike Unity, where it turns false
        /// when a clip that does not loop reaches its end.
        /// </summary>
        public void Play() { isPlaying = clip != null; time = 0f; }
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) => Play();
        public void PlayScheduled(double time) => Play();
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = clip != null;
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }
    public partial class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
