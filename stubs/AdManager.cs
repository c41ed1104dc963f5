// Stand-in for the ad service (banner, interstitial, rewarded video), which can't be had here:
// each call is logged; the rewarded video counts as watched to its end unless the setting
// ADS_VIDEO_UNWATCHED=1 (an environment variable, for tests) makes it report false.
using System;
using UnityEngine;

public class AdManager : SingletonComponent<AdManager>
{
    private void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void hidebannerads() => Debug.Log("Reklam: banner gizlendi");
    public void gecikmeliReklam() => Debug.Log("Reklam: geçiş reklamı gösterildi");
    public void YeniReklamAl() => Debug.Log("Reklam: yeni geçiş reklamı yüklendi");

    public void showAdd(Action<bool> callback)
    {
        bool watched = Environment.GetEnvironmentVariable("ADS_VIDEO_UNWATCHED") != "1";
        Debug.Log("Reklam: ödüllü video " + (watched ? "izlendi" : "yarıda kaldı"));
        callback(watched);
    }
}
