/*
 * Wraps an MMT.MobileMovieTexture on the same object so a movie can be loaded and controlled
 * through simple calls. LoadMovie must run first: it adds the texture component if absent, sets
 * the renderer's material, copies the path, loop count and autoplay flag, then sets loaded. Play,
 * Pause, Resume and Stop each look the component up again and only log a warning if it is missing.
 */
using UnityEngine;
using System;

[AddComponentMenu("Video/MovieTextureProxy")]
public class MovieTextureProxy : MonoBehaviour
{
    public string moviePath;
    public int loop;
    public bool playOnStart;
    public bool loaded;
    Texture loadedMovie;

    // Use this for initialization
    void Start()
    {
        // loaded stays false until LoadMovie gets past its checks, and Start resets it even if it
        // was ticked in the Inspector.
        loaded = false;
    }

    public void LoadMovie()
    {
        if (renderer == null)
        {
            Debug.LogError("Missing Renderer!");
            return;
        }

        Debug.Log("We are in mobile device");
        if (moviePath == String.Empty)
        {
            Debug.LogWarning("Video Path is missing");
            return;
        }

        MMT.MobileMovieTexture mmt = gameObject.GetComponent<MMT.MobileMovieTexture>();

        if (mmt == null)
        {
            mmt = gameObject.AddComponent<MMT.MobileMovieTexture>();
        }
        // The material is replaced from Resources only when it is missing or uses a different
        // shader, so a matching existing material is kept.
        if (renderer.material == null || renderer.material.shader.name != "Color Space/YCrCbtoRGB")
            renderer.material = Resources.Load("Movie", typeof(Material)) as Material;

        mmt.Path = moviePath;
        // The renderer's whole materials array is handed over, not just the first material.
        mmt.MovieMaterial = renderer.materials;
        mmt.PlayAutomatically = playOnStart;
        mmt.LoopCount = loop;
        Debug.Log("file " + moviePath + " is setted");

        loaded = true;


        if (playOnStart)
        {
            Play();

        }
        else {
            // Without autoplay the movie is started and then paused at once, leaving it paused
            // until Play or Resume clears the flag.
            Play();
            Pause();
        }

    }
    // Update is called once per frame
    void Update()
    {


    }

    void Reset()
    {
        MMT.MobileMovieTexture mmt = gameObject. GetComponent<MMT.MobileMovieTexture>();
        if (mmt == null)
        {
            Debug.LogWarning("There is no MobileMovieTexture component");
            return;
        }

        if (!mmt.IsPlaying)
        {
            if (mmt.Pause)
                mmt.Pause = false;
            else
                mmt.Play();
        }
        else {
            if (mmt.Pause)
                mmt.Pause = false;
        }
        if (playOnStart)
            Play();
    }

    public void Play()
    {
        MMT.MobileMovieTexture mmt = gameObject. GetComponent<MMT.MobileMovieTexture>();
        if (mmt == null)
        {
            Debug.LogWarning("There is no MobileMovieTexture component");
            return;
        }

        // A paused movie is resumed by clearing Pause rather than calling Play again, and Play is
        // only called when the movie is neither playing nor paused.
        if (!mmt.IsPlaying)
        {
            if (mmt.Pause)
                mmt.Pause = false;
            else
                mmt.Play();
        }
        else {
            if (mmt.Pause)
                mmt.Pause = false;
        }
    }

    public void Pause()
    {
        MMT.MobileMovieTexture mmt = gameObject. GetComponent<MMT.MobileMovieTexture>();
        if (mmt == null)
        {
            Debug.LogWarning("There is no MobileMovieTexture component");
            return;
        }
        mmt.Pause = true;
    }

    public void Resume()
    {
        MMT.MobileMovieTexture mmt = gameObject.gameObject. GetComponent<MMT.MobileMovieTexture>();
        if (mmt == null)
        {
            Debug.LogWarning("There is no MobileMovieTexture component");
            return;
        }
        mmt.Pause = false;
    }

    public void Stop()
    {
        MMT.MobileMovieTexture mmt = gameObject. GetComponent<MMT.MobileMovieTexture>();
        if (mmt == null)
        {
            Debug.LogWarning("There is no MobileMovieTexture component");
            return;
        }
        mmt.Stop();
    }
}
