/*
 * Stores a two-level graphics choice in PlayerPrefs and applies it as a quality level, restoring
 * it in Awake and keeping the object across scene loads. When isDebug is set, a log callback
 * collects errors and exceptions, which OnGUI lists on screen outside the editor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GraphicsManager : MonoBehaviour
{
    public Boolean BHighGraphicsEnable =false;
    //Debug
    public Boolean isDebug;
    List<string> errors;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        // A missing key reads as 0, so a first run starts with high graphics; any other stored
        // value, such as the -1 written below, selects low.
        if(PlayerPrefs.GetInt("BHighGraphicsEnable", 0) == 0) { //  SETTING ADDON
            BHighGraphicsEnable = true;
            EnableHighGraphics();
        }
        else {
            BHighGraphicsEnable = false;
            DisableHighGraphics();
        }
    }

    public void DisableHighGraphics() {
        Debug.Log("DisableHighGraphics");
        PlayerPrefs.SetInt("BHighGraphicsEnable", -1); //  SETTING ADDON
        PlayerPrefs.Save();
        BHighGraphicsEnable = false;
        QualitySettings.SetQualityLevel(1);
    }

    public void EnableHighGraphics() {
        Debug.Log("EnableHighGraphics");
        PlayerPrefs.SetInt("BHighGraphicsEnable", 0);  //  SETTING ADDON
        PlayerPrefs.Save();
        BHighGraphicsEnable = true;
        QualitySettings.SetQualityLevel(2);
    }

    //Debug Error info Start
    void OnEnable()
    {
        if (isDebug)
        {
            Application.RegisterLogCallback(HandleUnityLog);
            errors = new List<string>();
        }
    }
    void OnDisable()
    {
        if (isDebug)
        {
            // Passing null clears the callback registered in OnEnable.
            Application.RegisterLogCallback(null);
        }
    }

    void HandleUnityLog(string condition, string stacktrace, LogType type)
    {
        // Warnings and ordinary log messages are dropped.
        if (type != LogType.Error && type != LogType.Exception) return;

        if (isDebug)
        {
            errors.Add(condition + "-" + stacktrace);
        }
    }

    void OnGUI()
    {

        GUI.color = Color.red;
        if (!isDebug || Application.isEditor) return;

        GUILayout.Label("ERRORS:");
        foreach (string error in errors)
        {
            GUILayout.Label("- " + error);
        }
    }
    //Debug Error info End

}
