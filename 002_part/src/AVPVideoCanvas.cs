/*
 * Plays a video on a full-screen quad, building on the first PlayMovie call a MediaPlayer object
 * and a "VideoCanvas" host with a black background quad as its child, all kept across scene loads.
 * The host quad is shaped once from the screen's aspect ratio, and its material is handed to
 * ApplyToMaterial together with the player. PlayMovie shows the host and sets IsPlaying only when
 * opening succeeds. The finish and error callbacks stop and close the video, clear IsPlaying and
 * hide the host, which hides the background child too.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using RenderHeads.Media.AVProVideo;

public class AVPVideoCanvas {
    static MediaPlayer mMediaPlayer = null;
    static ApplyToMaterial mApplyToMat = null;
    static GameObject mHostGameObject = null;

    /// <summary>
    /// Must run after mHostGameObject is assigned, otherwise it returns without building the black
    /// backing quad.
    /// </summary>
    static void CreateBackGround() {
        if (mHostGameObject == null) {
            return;
        }
        GameObject gameObject = new GameObject("background");
        gameObject.transform.parent = mHostGameObject.transform;
        gameObject.transform.localPosition = Vector3.zero;
        gameObject.transform.localScale = Vector3.one;
        gameObject.transform.localRotation = Quaternion.identity;
        gameObject.layer = 9;
        GameObject.DontDestroyOnLoad(gameObject);

        Mesh mesh = new Mesh();
        MeshFilter mf = gameObject.AddComponent<MeshFilter>();
        mf.mesh = mesh;
        List<Vector3> listVertice = new List<Vector3>();
        List<Vector2> listUV = new List<Vector2>();
        // Covers the whole -1..1 square at z 0.1, just off the video quad at z 0, so black shows
        // around a letterboxed video.
        listVertice.Add(new Vector3(-1f, -1, 0.1f));
        listVertice.Add(new Vector3(-1f, 1, 0.1f));
        listVertice.Add(new Vector3(1f, 1, 0.1f));
        listVertice.Add(new Vector3(1f, -1, 0.1f));
        listUV.Add(new Vector2(0f, 0f));
        listUV.Add(new Vector2(0f, 1f));
        listUV.Add(new Vector2(1f, 1f));
        listUV.Add(new Vector2(1f, 0f));
        // Triangles 0-1-2 and 0-2-3 split the quad along its diagonal, and the UVs map it corner
        // to corner.
        int[] tri = { 0, 1, 2, 0, 2, 3 };
        mesh.vertices = listVertice.ToArray();
        mesh.uv = listUV.ToArray();
        mesh.triangles = tri;

        MeshRenderer mr = gameObject.AddComponent<MeshRenderer>();
        Material newMat = new Material(Shader.Find("Hiden/FullScreenMoviePlay"));
        mr.sharedMaterial = newMat;
        mr.sharedMaterial.SetColor("_CustomColor", Color.black);//BG color
    }

    /// <summary>
    /// Set true only after a successful open, and set false again by either callback.
    /// </summary>
    public static bool IsPlaying = false;

    /// <summary>
    /// The player and canvas are created on the first call only; later calls reuse them and just
    /// open the new file.
    /// </summary>
    public static void PlayMovie(MediaPlayer.FileLocation locationPath, string filePath) {
        if (mMediaPlayer == null) {
            GameObject go = new GameObject("MediaPlayer");
            mMediaPlayer = go.AddComponent<MediaPlayer>();
            mApplyToMat = go.AddComponent<ApplyToMaterial>();
            mApplyToMat._media = mMediaPlayer;
            GameObject.DontDestroyOnLoad(go);
        }
        if (mHostGameObject == null) {
            mHostGameObject = new GameObject("VideoCanvas");
            CreateBackGround();
            mHostGameObject.layer = 9;
            GameObject.DontDestroyOnLoad(mHostGameObject);
            Mesh mesh = new Mesh();
            MeshFilter mf = mHostGameObject.AddComponent<MeshFilter>();
            mf.mesh = mesh;
            List<Vector3> listVertice = new List<Vector3>();
            List<Vector2> listUV = new List<Vector2>();

            // Screens narrower than 16:9 get a shorter quad. At 1024x768, 9216 < 12288, so size is
            // 0.75 and the quad spans -0.75..0.75 with black bands above and below. This is
            // computed once, when the host is created.
            if (Screen.width * 9 < Screen.height * 16) {
                float size = (float)Screen.width * 9.0f / ((float)Screen.height * 16.0f);
                listVertice.Add(new Vector3(-1f, -size, 0f));
                listVertice.Add(new Vector3(-1f, size, 0f));
                listVertice.Add(new Vector3(1f, size, 0f));
                listVertice.Add(new Vector3(1f, -size, 0f));
            } else {
                listVertice.Add(new Vector3(-1f, -1f, 0f));
                listVertice.Add(new Vector3(-1f, 1f, 0f));
                listVertice.Add(new Vector3(1f, 1f, 0f));
                listVertice.Add(new Vector3(1f, -1f, 0f));
            }
            listUV.Add(new Vector2(0f, 0f));
            listUV.Add(new Vector2(0f, 1f));
            listUV.Add(new Vector2(1f, 1f));
            listUV.Add(new Vector2(1f, 0f));
            int[] tri = { 0, 1, 2, 0, 2, 3 };
            mesh.vertices = listVertice.ToArray();
            mesh.uv = listUV.ToArray();
            mesh.triangles = tri;

            MeshRenderer mr = mHostGameObject.AddComponent<MeshRenderer>();
            Material newMat = new Material(Shader.Find("Hiden/FullScreenMoviePlay"));
            mr.sharedMaterial = newMat;
            mr.sharedMaterial.SetColor("_CustomColor", Color.white);//BG color
            // Only the video quad's material goes to ApplyToMaterial; the background keeps its own
            // black material.
            mApplyToMat._material = newMat;

            // Assigned once, together with the host, so repeat calls don't re-register them.
            mMediaPlayer.OnPlayError = MoviePlayError;
            mMediaPlayer.OnPlayingFinished = MoviePlayFinished;
        }

        if (mMediaPlayer.OpenVideoFromFile(locationPath, filePath, true)) {
            mHostGameObject.SetActive(true);
            IsPlaying = true;
        } else {
            // On a failed open the canvas is hidden and IsPlaying is left as it was.
            mHostGameObject.SetActive(false);
        }
    }

    private static void MoviePlayFinished(GameObject obj, int intcode) {
        Debug.Log("Movie Play Finished: " + intcode);
        IsPlaying = false;
        mMediaPlayer.Stop();
        mMediaPlayer.CloseVideo();
        mHostGameObject.SetActive(false);
    }

    /// <summary>
    /// Same teardown as a normal finish, leaving the canvas ready for the next PlayMovie.
    /// </summary>
    private static void MoviePlayError(GameObject obj, int intcode) {
        Debug.Log("Movie Play Error: " + intcode);
        IsPlaying = false;
        mMediaPlayer.Stop();
        mMediaPlayer.CloseVideo();
        mHostGameObject.SetActive(false);
    }
}
