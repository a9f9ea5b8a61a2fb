/*
 * Renders 3D models on one dedicated layer into a RenderTexture, which is shown on the UITexture
 * attached to the same object, so the UI can display a live model preview. CameraPhoto loads a
 * single model of a chosen kind under a shared root object, then builds an orthographic camera, a
 * helper plane and the render texture. CameraMorePhoto and MountCameraMorePhoto load several
 * models plus a scene model and build a perspective camera through SetCameraAndPlane. Every frame,
 * Update keeps the model hidden until a CapsuleCollider appears and scaling is done, places models
 * at the scene's first child, and rebuilds a lost render texture. It also drives the player
 * model's equipment and idle animation. OnModelDestroy releases everything the instance created,
 * while the static light is shared by all instances.
 */
using UnityEngine;
using UnityEngine.Rendering;
using GardaTra;

namespace EvteVex
{
		/// <summary>
		/// Must sit on the same GameObject as a UITexture. Each photo call logs a message and
		/// returns early when that component is missing.
		/// </summary>
		public class UIGetModelPic : MonoBehaviour {
				public string ModelName;
				public float mScale;
				public int PicX   = 400;
				public int PicY   = 400;
				/// <summary>
				/// Model holders, one per kind selected by demoType: 1 player, 2 NPC, 3 mount, 4
				/// and 5 single model, 6 up to two weapons. mSceneModel holds the backdrop loaded
				/// by the multi-model calls.
				/// </summary>
				private DemoMount mMountModel    = null;
				private DemoNPC mNPCModel    = null;
				private DemoPlayer mPlayerModel  = null;
				private SingleModel mSingleModel = null;
				private SingleModel mSceneModel  = null;
				private WeaponModel mWeaponModel1 = null;
				private WeaponModel mWeaponModel2 = null;
				/// <summary>
				/// The multi-model calls set this false. Update then moves the first loaded player,
				/// mount or NPC to the scene model's first child and sets it back to true.
				/// </summary>
				private bool isSetPosition       = true;
				private Camera mCamera           = null;
				private RenderTexture mRenderTex = null;
				private GameObject PicModel 	 = null;
				/// <summary>
				/// Equipment ids pushed by UpdateEquipments. Update reapplies them to the player
				/// model every frame, and OnModelDestroy clears them.
				/// </summary>
				private int[] equips;
				private int i;
				private float startTime = 0.0f;
				/// <summary>
				/// Every created object, the light's culling mask and the camera's culling mask use
				/// this one layer, so the preview camera sees only preview content.
				/// </summary>
				private const LAYER CLAYER       = LAYER.UI_COMMON;
				/// <summary>
				/// Shared by all instances. It is created once on the first InitUILight and
				/// destroyed only in OnApplicationQuit.
				/// </summary>
				private static Light mUILight    = null;
				private GameObject mPlaneGameObj = null;
				private UITexture mTexture       = null;
				/// <summary>
				/// Stays false until SetModelCapsuleCollider finds a CapsuleCollider. While it is
				/// false, Update keeps the root's first child hidden and retries every frame.
				/// </summary>
				private bool isSetModel          = false;
				/// <summary>
				/// Static counter shared by all instances. A root is placed at x = modelNum * 10,
				/// so a counter of 4 puts it at x = 40. After value 1000 (x = 10000) the counter
				/// wraps back to 0.
				/// </summary>
				private static int modelNum      = 0;
				/// <summary>
				/// Demo kind of the last CameraPhoto; a different kind makes CameraPhoto dispose
				/// every holder. A value of 5 exempts the model from scaling in
				/// SetModelCapsuleCollider.
				/// </summary>
				private int mDemoType     		 = 0;
				/// <summary>
				/// Scale in thousandths. A value of 1000, or one not above 0, means fit by collider
				/// height; any other value is divided by 1000, so 1500 gives 1.5.
				/// </summary>
				private int mMountScale     	 = 0;
				/// <summary>
				/// Together with the fields below, these record the parameters of the currently
				/// loaded models. A photo call reloads a holder only when its recorded value
				/// differs from the new one.
				/// </summary>
				private int mPlayerGender       = -1;
				private int mProf     			 = 0;
				private string mModelName     	 = "";
				private string mGfxAttach     	 = "";
				private string mGxName     		 = "";
				private string mSceneName     	 = "";
				/// <summary>
				/// Records whether this object was active when a photo call began. The call
				/// activates the object while it builds, then deactivates it again if it started
				/// inactive.
				/// </summary>
				private bool parentIsShow		 = false;
				void Start () {
						InitUILight ();
				}
				/// <summary>
				/// Creates the shared directional light on first use; it has no shadows and lights
				/// only the preview layer. On every call it then copies colour and intensities from
				/// the game's scene light, when one exists.
				/// </summary>
				void InitUILight(){
						if (null == mUILight) {
								var lightObj = Util.CreateGameObject ("UIModelLight", 0, (int)CLAYER);
								mUILight = lightObj.AddComponent<Light> (); 
								mUILight.type = LightType.Directional;
								mUILight.shadows = LightShadows.None;
								mUILight.cullingMask = 1 << (int)CLAYER;
								mUILight.transform.position = Vector3.zero;
								mUILight.transform.rotation = Quaternion.Euler (66, -139, -153);
						} 
						if (null != Singleton<Game>.Instance.SceneLight) {
								mUILight.color = Singleton<Game>.Instance.SceneLight.color;
								mUILight.intensity = Singleton<Game>.Instance.SceneLight.intensity;
								mUILight.bounceIntensity = Singleton<Game>.Instance.SceneLight.bounceIntensity;
						}
				}
				/// <summary>
				/// Disposes and clears every model holder but keeps the root object, camera, plane
				/// and render texture for reuse. CameraPhoto calls it when the demo kind changes.
				/// </summary>
				private void OnModelDispose(){
						if(mMountModel != null){
								mMountModel.Dispose();
						}
						mMountModel = null;
						
						if(mPlayerModel != null){
								mPlayerModel.Dispose();
						}
						mPlayerModel = null;
						
						if(mNPCModel != null){
								mNPCModel.Dispose();
						}
						mNPCModel = null;
						
						if(mSingleModel != null){
								mSingleModel.Dispose();
						}
						mSingleModel = null;
						
						if(mSceneModel != null){
								mSceneModel.Dispose();
						}
						mSceneModel = null;
						
						if(mWeaponModel1 != null){
								mWeaponModel1.Dispose();
						}
						mWeaponModel1 = null;
						
						if(mWeaponModel2 != null){
								mWeaponModel2.Dispose();
						}
						mWeaponModel2 = null;
				}
				/// <summary>
				/// Full teardown of the plane, models, root, camera, render texture and equipment
				/// list. The camera's target is cleared and the UITexture is unlinked before the
				/// render texture is released, so nothing still draws to or shows that texture.
				/// </summary>
				public void OnModelDestroy(){
						if(mPlaneGameObj != null){
								GameObject.Destroy(mPlaneGameObj);
								mPlaneGameObj = null;
						}
						
						if(mMountModel != null){
								mMountModel.Dispose();
						}
						mMountModel = null;
						
						if(mPlayerModel != null){
								mPlayerModel.Dispose();
						}
						mPlayerModel = null;
						
						if(mNPCModel != null){
								mNPCModel.Dispose();
						}
						mNPCModel = null;
						
						if(mSingleModel != null){
								mSingleModel.Dispose();
						}
						mSingleModel = null;
						
						if(mSceneModel != null){
								mSceneModel.Dispose();
						}
						mSceneModel = null;

						if(mWeaponModel1 != null){
								mWeaponModel1.Dispose();
						}
						mWeaponModel1 = null;
						
						if(mWeaponModel2 != null){
								mWeaponModel2.Dispose();
						}
						mWeaponModel2 = null;

						if(PicModel != null){
								Destroy(PicModel);
						}
						
						if(mCamera != null){
								mCamera.targetTexture = null;
								Destroy(mCamera.gameObject);
						}
						mCamera = null;
						
						if(mTexture != null){
								mTexture.mainTexture = null;
						}
						
						if(mRenderTex != null){
								mRenderTex.DiscardContents();
								mRenderTex.Release();
								Destroy(mRenderTex);
						}
						mRenderTex = null;
						
						equips	   = null;
				}
				/// <summary>
				/// Shows one model chosen by demoType. The player is keyed by prof and gender, the
				/// NPC by prof, the mount and single model by name, and weapons by comma-separated
				/// names. Camera, plane and render texture are built only while they do not exist
				/// yet, so the camera placement chosen by the first call stays for later calls.
				/// </summary>
				public void CameraPhoto(GameObject mUItexture,int prof,int demoType,string ModelName="",int mGender = 0,string gfxAttach = "",string gfxName = "WeaponHang",int scale = 1000){
						
						parentIsShow = gameObject.activeSelf;
						if(!parentIsShow)
								gameObject.SetActive(true);
						mMountScale = scale;
						isSetModel = false;
						// Switching kind drops the previous models, so only one kind stays under
						// the root.
						if (mDemoType != demoType) {
								OnModelDispose();
						}
						mDemoType = demoType;
						
						PLAYER_GENDER mPlayerGenderType;
						// Any gender value other than 0 maps to female.
						if(0 == mGender){
								mPlayerGenderType = PLAYER_GENDER.GENDER_MALE;
						}else{
								mPlayerGenderType = PLAYER_GENDER.GENDER_FEMALE;
						}
						
						if(gfxName == null)
								gfxName = "WeaponHang";
						
						if(PicModel == null) {
								PicModel = Util.CreateGameObject("UIGetModelPic", 0, (int)CLAYER);
						}
						// Kind 4 sits at the world origin; other kinds are spread along x using
						// the shared counter.
						if (demoType == 4) {
								PicModel.transform.position = Vector3.zero;
						} else {
								PicModel.transform.position = new Vector3 (modelNum * 10, 0, 0);
						}
						modelNum++;
						if(modelNum > 1000){
								modelNum = 0;
						}
						// The UITexture size drives the camera aspect and the render texture size,
						// so nothing can be built without it.
						mTexture = gameObject.GetComponent<UITexture>();
						if(null == mTexture){
								Debug.Log("UIGetModelPic Component Need An UITexture Attached To Object");
								return;
						}
						if(demoType == 1){
								// Reloads only when the player model is missing or the profession
								// or gender changed; an identical call keeps the existing model.
								if(mPlayerModel == null || mProf != prof || mPlayerGender != mGender){
										mProf = prof;
										mPlayerGender = mGender;
										if(mPlayerModel != null){
												mPlayerModel.Dispose();
										}
										mPlayerModel = new DemoPlayer(PicModel, CLAYER);
										mPlayerModel.Load(prof,mPlayerGenderType);
								}
						}else if(demoType == 2){
								if(mNPCModel == null || mProf != prof){
										mProf = prof;
										if(mNPCModel != null){
												mNPCModel.Dispose();
										}
										mNPCModel = new DemoNPC(PicModel);
										mNPCModel.SetLayer((int)CLAYER);
										mNPCModel.Load(prof);
								}
						}else if(demoType == 3){
								// Mounts are keyed by model name alone; the DemoMount is built
								// with false here, while the multi-model calls pass true.
								if (mMountModel == null || mModelName != ModelName) {
										mModelName = ModelName;
										if(mMountModel != null){
												mMountModel.Dispose();
										}
										
										mMountModel = new DemoMount (PicModel, false);
										mMountModel.LoadMount (ModelName);
								}
						}else if(demoType == 4){
								// Kinds 4 and 5 share mSingleModel and load the same way. They
								// differ only in camera placement and in kind 5 skipping the
								// collider-based scaling.
								if(mSingleModel == null || mModelName != ModelName){
										mModelName = ModelName;
										if(mSingleModel != null){
												mSingleModel.Dispose();
										}
										mSingleModel = new SingleModel(PicModel);
										mSingleModel.LoadModel(ModelName);
										mSingleModel.SetModelLayer(CLAYER);
								}
						}else if(demoType == 5){
								if(mSingleModel == null || mModelName != ModelName){
										mModelName = ModelName;
										if(mSingleModel != null){
												mSingleModel.Dispose();
										}
										mSingleModel = new SingleModel(PicModel);
										mSingleModel.LoadModel(ModelName);
										mSingleModel.SetModelLayer(CLAYER);
								}
						}else if(demoType == 6){
								// && binds tighter than ||. So this reloads when neither weapon
								// exists, or when the name, the attach list or the effect name
								// changed.
								if(mWeaponModel1 == null && mWeaponModel2 == null || mModelName != ModelName || mGfxAttach != gfxAttach || mGxName != gfxName){
										mModelName = ModelName;
										mGfxAttach = gfxAttach;
										mGxName = gfxName;
										if(mWeaponModel1 != null){
												mWeaponModel1.Dispose();
										}
										if(mWeaponModel2 != null){
												mWeaponModel2.Dispose();
										}
										mWeaponModel1 = null;
										mWeaponModel2 = null;
										// ModelName "a,b" loads a into the first slot and b into
										// the second; an empty entry leaves that slot null.
										// gfxAttach is split the same way and indexed by slot
										// inside each load callback.
										string[] mModelNames = ModelName.Split(',');
										string[] gfxAttachs = gfxAttach.Split(',');
										if(mModelNames.Length >= 1 && !string.IsNullOrEmpty(mModelNames[0])){
												mWeaponModel1 = new WeaponModel(PicModel);
												// The attach effect is applied in the load-completed
												// callback, once the weapon asset exists.
												mWeaponModel1.LoadModel(mModelNames[0],(weapon)=>{ mWeaponModel1.OnWeaponLoadCompleted(gfxAttachs[0],gfxName);});
												mWeaponModel1.SetModelLayer(CLAYER);
										}
										if(mModelNames.Length >= 2 && !string.IsNullOrEmpty(mModelNames[1])){
												mWeaponModel2 = new WeaponModel(PicModel);
												mWeaponModel2.LoadModel(mModelNames[1],(weapon)=>{ mWeaponModel2.OnWeaponLoadCompleted(gfxAttachs[1],gfxName);});
												mWeaponModel2.SetModelLayer(CLAYER);
										}
								}				
						}
						
						startTime = Time.time;
						i = 0;
						// Built once and parented under the root, so it moves with the root. Kind
						// 5 sits at height 0.2, 2 units back along local z. Kind 4 and all other
						// kinds sit at height 1, 2.5 units forward, with a different rotation.
						if(null == mCamera) {
								var cameraObj = Util.CreateGameObject("ModelCamera", 0, (int)CLAYER);
								var t = cameraObj.transform;
								t.parent = PicModel.transform;
								if(demoType == 4){
										t.localPosition = new Vector3(0, 1f, 2.5f);
										t.localRotation = new Quaternion(0, 0, 0, 0);
								}else if(demoType == 5){
										t.localPosition = new Vector3(0, 0.2f, -2f);
										t.localRotation = new Quaternion(0, 0, 0, 0);
								}else{
										t.localPosition = new Vector3(0, 1f, 2.5f);
										t.localRotation = new Quaternion(0, 180, 0, 0);
								}
								mCamera = cameraObj.AddComponent<Camera>();
								// Orthographic with half-height 1.2. It clears to opaque black and
								// renders only the preview layer at depth 3. The aspect follows
								// the UITexture, so a 400x200 texture gives 2.
								mCamera.clearFlags = CameraClearFlags.SolidColor;
								mCamera.cullingMask = 1 << (int)CLAYER;
								Color bgColor = new Color(0, 0, 0, 1);
								mCamera.nearClipPlane = -1f;
								mCamera.farClipPlane = 50f;
								mCamera.depth = 3f;
								mCamera.backgroundColor = bgColor;
								mCamera.orthographic = true;
								mCamera.orthographicSize = 1.2f;
								mCamera.aspect = (float)mTexture.width / (float)mTexture.height;
						}
						
						// The helper plane sits nearClipPlane + 6 = 5 units along the camera's
						// forward axis, and its corners come from the orthographic extent. With
						// size 1.2 and aspect 1, both extents are 2.4.
						if(null == mPlaneGameObj) {
								mPlaneGameObj = Util.CreateGameObject("PlaneHelper", 0, (int)CLAYER);
								float dist = mCamera.nearClipPlane + 6;
								var t = mPlaneGameObj.transform;
								t.position = mCamera.transform.TransformPoint(new Vector3(0,0, dist));
								t.parent = PicModel.transform;
								mPlaneGameObj.layer = (int)CLAYER;
								var render = mPlaneGameObj.AddComponent<MeshRenderer>();
								var mf = mPlaneGameObj.AddComponent<MeshFilter>();
								var mesh = new Mesh();
								var vs = new Vector3[4];
								float height = mCamera.orthographicSize * 2;
								float width = mCamera.orthographicSize * mCamera.aspect * 2;
								vs[0] = new Vector3(-height,width,0);
								vs[1] = new Vector3(height,width,0);
								vs[2] = new Vector3(-height,-width,0);
								vs[3] = new Vector3(height,-width,0);
								mesh.vertices = vs;
								// Two triangles over the four corners form the quad.
								mesh.triangles = new int[]{0,1,2,1,2,3};
								mf.mesh = mesh;
								Material material = null;
								Shader shader = Bean<ResourceMan>.Instance.FindShader("UIModelPostClipEffect");
								// The plane is drawn with the UIModelPostClipEffect shader at
								// render queue 3000. If the shader is not found, an error is
								// logged and the plane gets no material.
								if(shader) {
										material  = new Material(shader);
										material.renderQueue = 3000;
								}else{
										LogMan.Logout(LogMan.Tag.Error,"FindShader failed : UIModelPostClipEffect");
								}

								render.sharedMaterial = material;
								render.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
								render.receiveShadows = false;
								render.useLightProbes = false;
								render.reflectionProbeUsage = ReflectionProbeUsage.Off;
						}
						// Runs after the camera exists so the new texture can be bound to it as
						// its target.
						CreateRenderTexture();
						if(!parentIsShow)
								gameObject.SetActive(false);
				}
				/// <summary>
				/// Does nothing while a created texture exists. Otherwise it releases the lost
				/// texture and builds a new one sized from the UITexture. Update calls this every
				/// frame, so a discarded texture is rebuilt on the next frame. Without a UITexture
				/// the camera is disabled instead.
				/// </summary>
				void CreateRenderTexture(){
						if(mRenderTex == null || mRenderTex.IsCreated() == false) {
								if(mTexture != null) {
										if(null != mRenderTex) {
												if(null != mCamera) {
														mCamera.targetTexture = null;
												}								
												mRenderTex.DiscardContents();
												mRenderTex.Release();
												Destroy(mRenderTex);
												mRenderTex = null;
										}
										float factor = 1f;
										// Screen width relative to 1280, so a 1920-wide screen
										// gives 1.5.
										float scalor = Screen.width/1280.0f;
										int antiAliasing = 1;
										int texelSize = 4;
										var format = RenderTextureFormat.ARGBHalf;
										// Low-memory devices render at 0.7 scale. Every tier
										// switches to ARGB32 when supported and otherwise keeps
										// ARGBHalf.
										if (DFSystemInfo.IsLowMemory) {
												factor = 0.7f;
												if(DFSystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB32)){
														format = RenderTextureFormat.ARGB32;
														texelSize = 4;
												}
										} else if(DFSystemInfo.IsMidMemory){
												if(DFSystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB32)){
														format = RenderTextureFormat.ARGB32;
														texelSize = 4;
												}
										} else{
												if(DFSystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.ARGB32)){
														format = RenderTextureFormat.ARGB32;
														texelSize = 4;
												}
										}

										float qualityFactor = 1f;
										if (Bean<Config>.Instance.GameSetting.Quality == QUALITY.HIGH) {
												qualityFactor = 1.0F;
										} else if(Bean<Config>.Instance.GameSetting.Quality == QUALITY.MIDDLE){
												qualityFactor = 0.9F;
										} else if(Bean<Config>.Instance.GameSetting.Quality == QUALITY.LOW){
												qualityFactor = 0.8F;
										}

										// Example: a 400x400 UITexture on a 1920-wide screen, high
										// quality and not low memory, gives 400*1*1.5*1 = 600. Low
										// memory and low quality on a 1280-wide screen give
										// 400*0.7*1*0.8 = 224.
										int width = (int)(mTexture.width * factor * scalor * qualityFactor);
										int height = (int)(mTexture.height * factor * scalor * qualityFactor);
										// Allocates a 16-bit depth buffer so the models depth-sort
										// correctly.
										mRenderTex = new RenderTexture( width, height, 16, format);
										mRenderTex.name = "UIGetModelPic";
										mRenderTex.antiAliasing = antiAliasing;
										mRenderTex.Create();
										
								
										// Estimated size in KB, used only for the log: texel bytes
										// plus 2 per pixel. For example, 600x600 with 4-byte
										// texels gives 600*600*6/1024 = 2109.
										int textureSize = ((((mRenderTex.width * mRenderTex.height) * (texelSize + 2))/1024)) * antiAliasing;
										LogMan.Logout(LogMan.Tag.Info,"UIGetModelPic new RenderTexture : factor-{0}, scalor-{1}, qualityFactor-{8}, width-{2}, height-{3}, format-{4}, depth-{5}, antiAliasing-{6}, size-{7}K",factor,scalor,width,height,mRenderTex.format.ToString(),mRenderTex.depth,mRenderTex.antiAliasing,textureSize,qualityFactor);
										// The UITexture shows the new texture, and the camera is
										// re-enabled and pointed at it.
										mTexture.mainTexture = mRenderTex;
										if(mCamera != null) {
												mCamera.enabled = true;
												mCamera.targetTexture = mRenderTex;
										}										
								}else {
										if(mCamera != null) {
												mCamera.enabled = false;
										}										
								}
						}		
				}
				/// <summary>
				/// Forwards a click rotation only to the player or NPC model; other kinds are
				/// ignored. ClickRotationModel covers player, mount, single model and weapons
				/// instead.
				/// </summary>
				public void SetModelObjectRotation(int demoType ,float dis){
						if(demoType == 1){
								if(mPlayerModel != null){
										mPlayerModel.ClickRotation(dis);
								}
						}else if(demoType == 2){
								if(mNPCModel != null){
										mNPCModel.ClickRotation(dis);
								}
						} 
				}
				/// <summary>
				/// Sets the rotation directly on the player or NPC model; other demo kinds are
				/// ignored.
				/// </summary>
				public void SetRotation(int demoType ,float dis){
						if(demoType == 1){
								if(mPlayerModel != null){
										mPlayerModel.SetRotation(dis);
								}
						}else if(demoType == 2){
								if(mNPCModel != null){
										mNPCModel.SetRotation(dis);
								}
						} 
				}
				/// <summary>
				/// Waits for the loaded model. Until a CapsuleCollider appears anywhere under the
				/// root, it returns with isSetModel still false, so Update retries next frame. Once
				/// one is found, it reactivates the root's first child, which Update kept hidden,
				/// and scales the collider's parent.
				/// </summary>
				private void SetModelCapsuleCollider(){
						if (PicModel == null) {
								return;
						}
						
						var capcol = Util.GetComponentInChildren<CapsuleCollider>(PicModel);
						if (capcol == null) {
								return;
						}
						isSetModel = true;
						if(null != PicModel){	
								Transform mModelTransform = PicModel.gameObject.transform.GetChild(0);
								if(null != mModelTransform && !mModelTransform.gameObject.activeSelf){
										mModelTransform.gameObject.SetActive(true);
								}
						}
						// Kind 5 keeps its own scale. For other kinds, a mount scale above 0 and
						// not 1000 is used directly, so 1500 gives 1.5. Otherwise the collider
						// height is normalised to 2, so a height of 4 gives scale 0.5.
						if(5 != mDemoType){
								var t = capcol.transform.parent;
								if(mMountScale > 0 && mMountScale != 1000){
										var tempScale = mMountScale / 1000.0f;
										t.localScale = new Vector3(tempScale,tempScale,tempScale);
								}else{
										t.localScale = new Vector3(2f / capcol.height, 2f / capcol.height, 2f / capcol.height);
								}
						}
				}
				
				/// <summary>
				/// Loads each demoType 3 entry as a mount, always creating a new one even for the
				/// same name; with several entries, the last one remains. It loads a scene model
				/// only when none exists, and otherwise calls SetIsSetPosition(false) on the mount.
				/// Unlike CameraMorePhoto, the root is positioned only when it is first created.
				/// </summary>
				public void MountCameraMorePhoto(UIModelInfo[] uiModelInfo,string sceneName,int mountScale = 1000){
						parentIsShow = gameObject.activeSelf;
						if(!parentIsShow)
								gameObject.SetActive(true);
						mMountScale = mountScale;
						// Clearing this makes Update place the model at the scene's first child.
						isSetPosition = false;
						isSetModel = false;
						if(PicModel == null) {
								PicModel = Util.CreateGameObject("UIGetModelPic", 0, (int)CLAYER);
								PicModel.transform.position = new Vector3 (modelNum * 10, 0, 0);
						}
						modelNum++;
						if(modelNum > 1000){
								modelNum = 0;
						}
						mTexture = gameObject.GetComponent<UITexture>();
						if(null == mTexture){
								Debug.Log("UIGetModelPic Component Need An UITexture Attached To Object");
								return;
						}
						
						for(int i = 0;i < uiModelInfo.Length;i++){
								if(uiModelInfo[i].demoType == 3){
										mDemoType = uiModelInfo[i].demoType;
										if(mMountModel != null){
												mMountModel.Dispose();
										}
										mMountModel = new DemoMount(PicModel,true);
										mMountModel.LoadMount(uiModelInfo[i].ModelName);
								}
						}
						if(mSceneModel == null){
								mSceneModel = new SingleModel(PicModel);
								mSceneModel.LoadModel(sceneName);
								mSceneModel.SetModelLayer(CLAYER);
						}else{
								mMountModel.SetIsSetPosition(false);
						}
						startTime = Time.time;
						i = 0;
						SetCameraAndPlane();
						
						if(!parentIsShow)
								gameObject.SetActive(false);
				}
				
				/// <summary>
				/// Loads player, NPC, mount and single-model entries using the same reload tests as
				/// CameraPhoto, then sets up the perspective camera. Entries of the same kind
				/// replace one another, so the last one of each kind remains. mDemoType changes
				/// only for mounts, and other kinds are not disposed here.
				/// </summary>
				public void CameraMorePhoto(UIModelInfo[] uiModelInfo,string sceneName,int mountScale = 1000){
						parentIsShow = gameObject.activeSelf;
						if(!parentIsShow)
								gameObject.SetActive(true);
						mMountScale = mountScale;
						isSetPosition = false;
						isSetModel = false;
						
						if(PicModel == null) {
								PicModel = Util.CreateGameObject("UIGetModelPic", 0, (int)CLAYER);
						}
						PicModel.transform.position = new Vector3 (modelNum * 10, 0, 0);
						
						modelNum++;
						if(modelNum > 1000){
								modelNum = 0;
						}
						
						mTexture = gameObject.GetComponent<UITexture>();
						if(null == mTexture){
								Debug.Log("UIGetModelPic Component Need An UITexture Attached To Object");
								return;
						}
						
						for(int i = 0;i < uiModelInfo.Length;i++){
								if(uiModelInfo[i].demoType == 1){
										if(mPlayerModel == null || mProf != uiModelInfo[i].prof || mPlayerGender != uiModelInfo[i].playerGender){
												mProf = uiModelInfo[i].prof;
												mPlayerGender = uiModelInfo[i].playerGender;
												PLAYER_GENDER mPlayerGenderType;
												if(uiModelInfo[i].playerGender == 0){
														mPlayerGenderType = PLAYER_GENDER.GENDER_MALE;
												}else{
														mPlayerGenderType = PLAYER_GENDER.GENDER_FEMALE;
												}
												if(mPlayerModel != null){
														mPlayerModel.Dispose();
												}
												mPlayerModel = new DemoPlayer(PicModel, CLAYER);
												mPlayerModel.Load(uiModelInfo[i].prof,mPlayerGenderType);
										}
								}else if(uiModelInfo[i].demoType == 2){
										if(mNPCModel == null || mProf != uiModelInfo[i].prof){
												mProf = uiModelInfo[i].prof;
												if(mNPCModel != null){
														mNPCModel.Dispose();
												}
												mNPCModel = new DemoNPC(PicModel);
												mNPCModel.SetLayer((int)CLAYER);
												mNPCModel.Load(uiModelInfo[i].prof);
										}
								}else if(uiModelInfo[i].demoType == 3){
										if(mMountModel == null || mModelName != uiModelInfo[i].ModelName) {
												mModelName = uiModelInfo[i].ModelName;
												mDemoType = uiModelInfo[i].demoType;
												if(mMountModel != null){
														mMountModel.Dispose();
												}
												mMountModel = new DemoMount(PicModel,true);
												mMountModel.LoadMount(uiModelInfo[i].ModelName);
										}
								}else if(uiModelInfo[i].demoType == 4){
										if(mSceneModel == null || mModelName != uiModelInfo[i].ModelName){
												mModelName = uiModelInfo[i].ModelName;
												if(mSingleModel != null){
														mSingleModel.Dispose();
												}
												mSingleModel = new SingleModel(PicModel);
												mSingleModel.LoadModel(uiModelInfo[i].ModelName);
												mSingleModel.SetModelLayer(CLAYER);
										}
								}
						}
						
						// The scene backdrop is reloaded only when it is missing or sceneName
						// changed.
						if(mSceneModel == null || mSceneName != sceneName){
								mSceneName = sceneName;
								if(mSceneModel != null){
										mSceneModel.Dispose();
								}
								mSceneModel = new SingleModel(PicModel);
								mSceneModel.LoadModel(sceneName);
								mSceneModel.SetModelLayer(CLAYER);
						}
						
						startTime = Time.time;
						i = 0;
						SetCameraAndPlane();
						
						if(!parentIsShow)
								gameObject.SetActive(false);
				}
			
				/// <summary>
				/// Builds, once, a perspective camera 8 units along the root's local z with a 40
				/// degree field of view and a clip range of 1 to 40. It then builds a helper plane
				/// 11 units ahead (near 1 + 10) and ensures the render texture exists. Both objects
				/// persist, so a later CameraPhoto on this instance reuses this perspective camera.
				/// </summary>
				public void SetCameraAndPlane(){
						
						if(null == mCamera) {
								var cameraObj = Util.CreateGameObject("ModelCamera", 0, (int)CLAYER);
								var t = cameraObj.transform;
								t.parent = PicModel.transform;
								t.localPosition = new Vector3(0, 0f, 8f);
								t.localRotation = new Quaternion(0, 180, 0, 0);
								mCamera = cameraObj.AddComponent<Camera>();
								mCamera.clearFlags = CameraClearFlags.SolidColor;
								mCamera.cullingMask = 1 << (int)CLAYER;
								Color bgColor = new Color(0, 0, 0, 1);
								mCamera.nearClipPlane = 1f;
								mCamera.farClipPlane = 40f;
								mCamera.depth = 3f;
								mCamera.backgroundColor = bgColor;
								mCamera.fieldOfView = 40f;
								mCamera.aspect = (float)mTexture.width / (float)mTexture.height;
						}
						
						if(null == mPlaneGameObj) {
								mPlaneGameObj = Util.CreateGameObject("PlaneHelper", 0, (int)CLAYER);
								float dist = mCamera.nearClipPlane + 10f;
								var t = mPlaneGameObj.transform;
								t.position = mCamera.transform.TransformPoint(new Vector3(0,0, dist));
								t.parent = PicModel.transform;
								mPlaneGameObj.layer = (int)CLAYER;
								var render = mPlaneGameObj.AddComponent<MeshRenderer>();
								var mf = mPlaneGameObj.AddComponent<MeshFilter>();
								var mesh = new Mesh();
								var vs = new Vector3[4];
								float height = mCamera.orthographicSize * 2;
								float width = mCamera.orthographicSize * mCamera.aspect * 2;
								vs[0] = new Vector3(-height,width,0);
								vs[1] = new Vector3(height,width,0);
								vs[2] = new Vector3(-height,-width,0);
								vs[3] = new Vector3(height,-width,0);
								mesh.vertices = vs;
								mesh.triangles = new int[]{0,1,2,1,2,3};
								mf.mesh = mesh;
								Material material = null;
								Shader shader = Bean<ResourceMan>.Instance.FindShader("UIModelPostClipEffect");
								// Draws at render queue 2480, unlike the 3000 used by CameraPhoto.
								// A missing shader is not logged here; the plane simply gets no
								// material.
								if(shader) {
										material  = new Material(shader);
										material.renderQueue = 2480;
								}
								
								render.sharedMaterial = material;
								render.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
								render.receiveShadows = false;
								render.useLightProbes = false;
								render.reflectionProbeUsage = ReflectionProbeUsage.Off;
						}
						CreateRenderTexture();
				}
				
				/// <summary>
				/// Moves the existing camera within the root and sets its field of view; it does
				/// nothing before a camera is built. Unity ignores the field of view on an
				/// orthographic camera.
				/// </summary>
				public void SetCamera(Vector3 mPosition,float fieldOfView = 40f){
						if(null == mCamera) {
								return;
						}
						mCamera.transform.localPosition = mPosition;
						mCamera.fieldOfView = fieldOfView;
				}
				
				/// <summary>
				/// Stores the array reference itself. Update pushes it to the player model every
				/// frame until OnModelDestroy clears it.
				/// </summary>
				public void UpdateEquipments(int[] mequips) {
						equips = mequips;
				}		
				public void Update()
				{
						// Until scaling is done, the root's first child is kept inactive each
						// frame so the model stays hidden, and SetModelCapsuleCollider tries
						// again.
						if (!isSetModel) {
								if(null != PicModel){	
										Transform mModelTransform = PicModel.gameObject.transform.GetChild(0);
										if(null != mModelTransform && mModelTransform.gameObject.activeSelf){
												mModelTransform.gameObject.SetActive(false);
										}
								}
								SetModelCapsuleCollider ();
						}
						// Preference order is player, then mount, then NPC; only one of them gets
						// the scene's first-child position and rotation. The flag stays false
						// until one of them exists.
						if(false == isSetPosition){	
								if(mPlayerModel != null && null != mSceneModel.gameObject){
										mPlayerModel.SetGameObjectPosition(mSceneModel.gameObject.transform.GetChild(0).localPosition,mSceneModel.gameObject.transform.GetChild(0).localRotation);
										isSetPosition = true;
								}else if(mMountModel != null && null != mSceneModel.gameObject){
										mMountModel.SetGameObjectPosition(mSceneModel.gameObject.transform.GetChild(0).localPosition,mSceneModel.gameObject.transform.GetChild(0).localRotation);
										isSetPosition = true;
								}else if(mNPCModel != null && null != mSceneModel.gameObject){
										mNPCModel.SetGameObjectPosition(mSceneModel.gameObject.transform.GetChild(0).localPosition,mSceneModel.gameObject.transform.GetChild(0).localRotation);
										isSetPosition = true;
								}
						}
						// Rebuilds a lost render texture once a camera exists.
						if(mCamera != null) {
								CreateRenderTexture();
						}
						
						// Everything below drives only the player model: equipment, its own update
						// and the idle animation, every frame.
						if(mPlayerModel == null ) {
								return;
						}
						if( equips != null ) {
								mPlayerModel.UpdateEquipments(equips);
						}
						mPlayerModel.Update(Time.deltaTime);
						PlayIdleAnimation();
				}
				/// <summary>
				/// Returns what the player model reports for the skill index, or 0 when no player
				/// model is loaded.
				/// </summary>
				public float PlaySkillAnimation(int index){
						if (mPlayerModel != null) {
								return mPlayerModel.SetPlaySkill(index);
						}
						
						return 0;
				}
				/// <summary>
				/// Hands the player model to the host player for syncing; this is skipped when
				/// there is no host player.
				/// </summary>
				public void SyncDemoPlayer() {
						HostPlayer hostPlayer = Singleton<Game>.Instance.GetHostPlayer();
						if( hostPlayer != null)
								hostPlayer.SyncDemoPlayer(mPlayerModel);
				}
				/// <summary>
				/// Kind 6 rotates both weapon slots together; kinds 2 and 5 are ignored here.
				/// </summary>
				public void ClickRotationModel(int demoType,float dis){
						if(demoType == 1){
								if(mPlayerModel != null){
										mPlayerModel.ClickRotation(dis);
								}
						}else if(demoType == 3){
								if(mMountModel != null){
										mMountModel.ClickRotation(dis);
								}
						}else if(demoType == 4){
								if(mSingleModel != null){
										mSingleModel.ClickRotation(dis);
								}
						}else if(demoType == 6){
								if(mWeaponModel1 != null)
										mWeaponModel1.ClickRotation(dis);
								if(mWeaponModel2 != null)
										mWeaponModel2.ClickRotation(dis);
						}
				}
				/// <summary>
				/// Advances one holder chosen by demo kind. Players and NPCs use TimeMan.DeltaTime,
				/// unlike Update's Time.deltaTime, and the mount update takes no time value.
				/// </summary>
				public void DemoUpdate(int demoType){
						if(demoType == 1){
								if(mPlayerModel == null ) {
										return;
								}
								mPlayerModel.Update(TimeMan.DeltaTime);
						}else if(demoType == 2){
								if(mNPCModel == null ) {
										return;
								}
								mNPCModel.Update(TimeMan.DeltaTime);
						}else if(demoType == 3){
								if(mMountModel == null) {
										return;
								}
								mMountModel.Update();
						}
				}
				
				public void PlayIdleAnimation() {
						if(mPlayerModel == null) {
								return;
						}
				   		mPlayerModel.PlayIdleAnimation();
				}
				public void PlayNpcAnimation(){
						if (mNPCModel != null) {
								mNPCModel.PlayAnimation();
						}
				}
				/// <summary>
				/// Mirrors this component's enable state onto the model root, so the preview hides
				/// and shows with the UI element. The photo calls' temporary activation also passes
				/// through here.
				/// </summary>
				void OnDisable(){
						if (PicModel) {
								PicModel.SetActive (false);
						}
				}
				void OnEnable(){
						if (PicModel) {
								PicModel.SetActive (true);
						}
				}
				/// <summary>
				/// Destroying the component tears down its models, camera and texture; the shared
				/// light stays for other instances.
				/// </summary>
				void OnDestroy(){
						OnModelDestroy ();
				}
				/// <summary>
				/// On quit the shared light is also destroyed, immediately rather than at the end
				/// of the frame.
				/// </summary>
				void OnApplicationQuit(){
						OnModelDestroy ();
						if (mUILight) {
								DestroyImmediate (mUILight.gameObject);
						}
				}
		}
}
