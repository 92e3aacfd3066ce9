/*
 * Plays background music on two alternating AudioSources with timed volume fades, and sound
 * effects through one shared AudioSource. Initialize must run first: it stores the config and
 * resource manager and adds the audio components to the owning GameObject. After that, callers
 * drive MyUpdate every frame to advance fades, reapply a changed master BGM volume and run the
 * delayed clip unload. PlayBgm resolves a name through the config path map, fades out or stops the
 * current slot and moves to the other one. Every method shares the current slot index bgmTarget
 * and the per-slot BgmPlayer records.
 */
using resource;
using System.Collections.Generic;
using UnityEngine;


namespace coreSystem
{
    namespace sound
    {
        public class SoundManager : MonoBehaviour
        {
            // BGMプレイヤーの構造体
            private struct BgmPlayer
            {
                public string name;                     // BGM名
                public BgmState bgmState;                  // BGM状態
                public float fadeTime;                     // フェード時間
                public float startTime;                    // フェード開始経過時間
                public float nowTime;                      // 現在の経過時間
                /// <summary>
                /// Multiplier applied on top of bgmDefVolume. It is the fade's end value and also
                /// the steady volume once the slot is back in Playing.
                /// </summary>
                public float lastVolume;                   // フェードの変化先の音量
                public float startVolume;                  // フェードの最初の音量
                /// <summary>
                /// When set, a finished fade stops the source instead of holding the final volume.
                /// </summary>
                public bool stopAtFadeOver;                // フェード終了時に止めるかどうか

                // コンストラクタ（初期化指定提供）
                public BgmPlayer(int _arg = 0)
                {
                    name = "";
                    bgmState = BgmState.k_BgmState_None;
                    fadeTime = 0.0f;
                    startTime = 0.0f;
                    nowTime = 0.0f;
                    lastVolume = 1.0f;
                    startVolume = 1.0f;
                    stopAtFadeOver = false;
                }
            };

            // 定数（MAXBGM）
            static int MAXBGM = 2;
            // 定数（MAXSE）
            static int MAXSE = 4;

            // BGM状態 C#使用
            public enum BgmState
            {
                k_BgmState_None = 0,                    // 何も無い状態
                k_BgmState_Playing,                     // 通常状態
                k_BgmState_Fade,                        // フェード中
                /// <summary>
                /// StopBgm sets this on the outgoing slot. PlayBgm and IsPlayingBgm treat it as not
                /// playing.
                /// </summary>
                k_BgmState_Wait,                        // 待機中
            };

            /// <summary>
            /// Advanced before use, so the first PlaySe fills index 1, not 0.
            /// </summary>
            private int seTarget = 0;                       //SEアサイン用インデックス
            /// <summary>
            /// Starts on the last slot so the first untargeted PlayBgm wraps to slot 0: (1 + 1) % 2
            /// = 0.
            /// </summary>
            private int bgmTarget = MAXBGM - 1;             //BGMアサイン用インデックス

            /// <summary>
            /// Master BGM volume multiplied into every slot's volume. Initialize resets it to 1.
            /// </summary>
            private float bgmDefVolume = 0.5f;
            private float seDefVolume = 1.0f;

            /// <summary>
            /// -1 disables the unload countdown. Any value of 0 or more is counted up by MyUpdate
            /// until DeleteDv runs.
            /// </summary>
            private int dvTime = -1;
            /// <summary>
            /// Raised by ChangeDefBgmVolume and cleared at the end of the next MyUpdate, so it
            /// lasts exactly one update.
            /// </summary>
            private bool volChanged = false;
            private List<AudioSource> dvList = new List<AudioSource>();

            /// <summary>
            /// Ring of the most recently requested effect clips, indexed by seTarget.
            /// </summary>
            AudioClip[] m_seVoice = new AudioClip[MAXSE];
            AudioSource[] m_bgmVoice = new AudioSource[MAXBGM];
            AudioSource audioSourceSE;
            /// <summary>
            /// Parallel to m_bgmVoice: index i in both arrays describes the same slot.
            /// </summary>
            BgmPlayer[] m_bgm = new BgmPlayer[MAXBGM];

            private ResourceManager m_resourceManager;
            private config.Config m_config;

            // 初期化
            public int Initialize(config.Config config, ResourceManager resourceManager)
            {
                m_resourceManager = resourceManager;
                m_config = config;
                bgmDefVolume = 1.0f;
                seDefVolume = 1.0f;

                // なぜかCRIで使ってたやつが発動してるから初期化
                for (int i = 0; i < MAXBGM; ++i)
                {
                    m_bgm[i] = new BgmPlayer();
                    // Each slot gets its own AudioSource on this GameObject, so the outgoing track
                    // can keep fading while the new one starts.
                    m_bgmVoice[i] = this.gameObject.AddComponent<AudioSource>();
                    m_bgmVoice[i].playOnAwake = false;
                    // Clearing the clip matters because MyUpdate and StopBgm use clip != null to
                    // decide whether a slot really holds music.
                    if (m_bgmVoice[i].clip != null)
                    {
                        m_bgmVoice[i].clip = null;
                    }
                }

                audioSourceSE = this.gameObject.AddComponent<AudioSource>();
                audioSourceSE.playOnAwake = false;

                for (int j = 0; j < MAXSE; ++j)
                {
                    if (m_seVoice[j] != null)
                    {
                        m_seVoice[j] = null;
                    }
                }

                // Always returns 1.
                return (1);
            }

            /** サウンドの終了
            @return サウンド処理の状態
            */
            public int MyFinalize()
            {
                // Stops the sources only. The slot states are left as they were, so a later
                // MyUpdate still sees Fade or Playing.
                for (int i = 0; i < MAXBGM; ++i)
                {
                    if (m_bgmVoice[i].clip != null)
                    {
                        m_bgmVoice[i].Stop();
                    }
                }
                for (int j = 0; j < MAXSE; ++j)
                {
                    if (m_seVoice[j] != null)
                    {
                        m_seVoice[j] = null;
                    }
                }
                return (1);
            }

            /** サウンド更新
             * @param ellapseSec 前のフレームからの経過時間
             * @return サウンド処理の状態
             */
            public int MyUpdate(float ellapseSec)
            {
                for (int i = 0; i < MAXBGM; ++i)
                {
                    if (m_bgm[i].bgmState == BgmState.k_BgmState_Fade)
                    {
                        if (m_bgmVoice[i].clip != null)
                        {
                            // Fade progress uses the engine frame time, not the ellapseSec
                            // argument.
                            m_bgm[i].nowTime += Time.deltaTime;

                            if (m_bgm[i].nowTime >= m_bgm[i].fadeTime)
                            {
                                if (m_bgm[i].stopAtFadeOver)
                                {
                                    // Because the clip is non-null, this stops the source and
                                    // leaves the slot in Wait.
                                    StopBgm(i, true);
                                }
                                else
                                {
                                    // Snaps to the exact end volume so the fade cannot overshoot
                                    // or stop short of it.
                                    var dv = m_bgm[i].lastVolume * bgmDefVolume;
                                    m_bgmVoice[i].volume = dv;
                                    m_bgm[i].bgmState = BgmState.k_BgmState_Playing;
                                }
                            }
                            else if (m_bgmVoice[i].isPlaying)
                            {
                                // Linear interpolation. With start 1, last 0, fadeTime 2, nowTime
                                // 0.5 and master 1, the volume is 1 + (0 - 1) * 0.25 = 0.75.
                                var dv = (m_bgm[i].startVolume + ((m_bgm[i].lastVolume - m_bgm[i].startVolume) * ((m_bgm[i].nowTime) / m_bgm[i].fadeTime))) * bgmDefVolume;
                                m_bgmVoice[i].volume = dv;
                            }

                        }
                    }
                    else if (m_bgm[i].bgmState == BgmState.k_BgmState_Playing)
                    {
                        // Steady slots only pick up a new master volume in the single update where
                        // volChanged is set.
                        if (m_bgmVoice[i].clip != null && volChanged)
                        {
                            var dv = m_bgm[i].lastVolume * bgmDefVolume;
                            m_bgmVoice[i].volume = dv;
                        }
                    }
                }
                if (dvTime >= 0)
                {
                    // The check uses the value before the increment. Starting from 0, updates see
                    // 0, 1 and 2, and the fourth update (3 > 2) calls DeleteDv, which resets the
                    // counter to -1.
                    if (dvTime++ > 2)
                    {
                        DeleteDv();
                    }
                }
                // Cleared after the slot loop so every slot sees the change in the same update.
                if (volChanged)
                {
                    volChanged = false;
                }
                return (1);
            }

            /** BGMの再生
             * @param name BGM名
             * @param fadeInTime	フェードイン時間
             * @param volume		基準音量
             * @param target		
             * @param loop		ループするかどうか
             */
            public void PlayBgm(string name, float fadeInTime = 0.0f, float volume = 1.0f, int target = -1, bool loop = true)
            {
                // Asking again for the same name in the current slot does nothing while it is
                // playing or fading in. A slot fading out can be restarted.
                if ((m_bgm[bgmTarget].bgmState == BgmState.k_BgmState_Playing || (m_bgm[bgmTarget].bgmState == BgmState.k_BgmState_Fade && m_bgm[bgmTarget].stopAtFadeOver == false)) && m_bgm[bgmTarget].name == name && m_bgmVoice[bgmTarget].clip != null)
                {
                    return;
                }

                // Default mode is a crossfade. For example, with slot 0 playing, PlayBgm("x", 1)
                // fades slot 0 from its current volume to 0 over 1 second and then stops it, while
                // slot 1 takes the new track.
                if (target < 0)
                {
                    if (fadeInTime > 0.0f && m_bgm[bgmTarget].bgmState == BgmState.k_BgmState_Playing)
                    {
                        // The fade-in time doubles as the fade-out time of the outgoing track.
                        FadeBgm(m_bgm[bgmTarget].lastVolume, 0.0f, fadeInTime, true, bgmTarget);
                    }
                    else
                    {
                        StopBgm(bgmTarget, true);
                    }
                    bgmTarget = (bgmTarget + 1) % MAXBGM;
                }
                else
                {
                    // An explicit target replaces the slot directly; the previous current slot is
                    // not faded or stopped.
                    bgmTarget = target;
                }

                // Resets the chosen slot to None and stops its old clip before the new one is
                // assigned.
                StopBgm(bgmTarget, false);

                // The name maps to a resource path in the config, and the resource manager loads
                // the clip from that path.
                m_bgmVoice[bgmTarget].clip = m_resourceManager.GetBGMData( m_config.m_soundPathMap[name] );
                m_bgm[bgmTarget].name = name;
                // The state must be Playing before FadeBgm is called, because FadeBgm ignores
                // slots in None.
                m_bgm[bgmTarget].bgmState = BgmState.k_BgmState_Playing;

                if (fadeInTime > 0.0f)
                {
                    FadeBgm(0.0f, volume, fadeInTime, false, bgmTarget);
                }
                else
                {
                    m_bgm[bgmTarget].startVolume = volume;
                    m_bgm[bgmTarget].lastVolume = volume;
                }

                // When fading in, startVolume is 0, so playback starts silent; otherwise it starts
                // at the requested volume times the master volume.
                var dv = m_bgm[bgmTarget].startVolume * bgmDefVolume;
                m_bgmVoice[bgmTarget].volume = dv;
                m_bgmVoice[bgmTarget].loop = loop;
                m_bgmVoice[bgmTarget].Play();
            }

            /** BGMの停止
             * @param target ターゲット
             */
            public void StopBgm(int target = -1, bool isOld = false)
            {
                // With the default -1, isOld selects the current slot, while without isOld the
                // call recurses over every slot.
                int t = target;

                if (t == -1)
                {
                    if (isOld)
                    {
                        t = bgmTarget;
                    }
                    else
                    {
                        for (int i = 0; i < MAXBGM; ++i)
                        {
                            StopBgm(i, false);
                        }
                        return;
                    }
                }

                // Slots already in None are left untouched.
                if (m_bgm[t].bgmState != BgmState.k_BgmState_None)
                {
                    if (m_bgmVoice[t].clip != null)
                    {
                        m_bgmVoice[t].Stop();
                        // Wait marks a slot that was replaced as the old track, None marks one
                        // that was cleared.
                        if (!isOld)
                        {
                            m_bgm[t].bgmState = BgmState.k_BgmState_None;
                        }
                        else
                        {
                            m_bgm[t].bgmState = BgmState.k_BgmState_Wait;
                        }
                    }
                    else
                    {
                        // A slot with no clip is simply reset.
                        m_bgm[t].bgmState = BgmState.k_BgmState_None;
                    }
                }
            }

            /** BGMのフェード
             * @param startVol フェードの開始時の音量
             * @param lastVol フェードの終了時の音量
             * @param fadeTime フェード時間
             * @param stopAtFadeOut フェードアウト終了時に停止するかどうか
             * @param target ターゲット
             */
            public void FadeBgm(float startVol, float lastVol, float fadeTime, bool stopAtFadeOut = false, int target = -1)
            {

                int t = target;

                if (t == -1)
                {
                    t = bgmTarget;
                }

                // Requests for idle slots are dropped, so a fade cannot start on a slot with no
                // music.
                if (m_bgm[t].bgmState != BgmState.k_BgmState_None)
                {
                    // Restarts the fade clock that MyUpdate advances.
                    m_bgm[t].startTime = 0.0f;
                    m_bgm[t].nowTime = 0.0f;
                    m_bgm[t].fadeTime = fadeTime;
                    // A negative start volume continues from the slot's current end volume,
                    // avoiding a jump.
                    m_bgm[t].startVolume = startVol >= 0.0f ? startVol : m_bgm[t].lastVolume;
                    m_bgm[t].lastVolume = lastVol;
                    m_bgm[t].stopAtFadeOver = stopAtFadeOut;
                    m_bgm[t].bgmState = BgmState.k_BgmState_Fade;
                }
            }

            /** SEの再生
             * @param name SE名
             * @param volume 音量
             */
            public void PlaySe(string name, float volume = 1.0f)
            {

                // Cycles 1, 2, 3, 0, and so on, reusing the oldest of the MAXSE entries.
                seTarget = (seTarget + 1) % MAXSE;
                if (m_seVoice[seTarget] != null)
                {
                    m_seVoice[seTarget] = null;
                }

                m_seVoice[seTarget] = m_resourceManager.GetVoiceData( m_config.m_soundPathMap[name] );

                // With volume 1 and master 1 the played volume is 0.75.
                var dv = volume * seDefVolume * 0.75f;

                // PlayOneShot on the one shared source lets several effects overlap without
                // interrupting each other.
                audioSourceSE.PlayOneShot(m_seVoice[seTarget], dv);
            }

            /** 全てのSE停止
             */
            public void StopAllSe()
            {
                // Stopping the shared source also cuts one-shot sounds still playing on it.
                if (audioSourceSE.isPlaying)
                {
                    audioSourceSE.Stop();
                }
                for (int i = 0; i < MAXSE; ++i)
                {
                    if (m_seVoice[i] != null)
                    {
                        m_seVoice[i] = null;
                    }
                }
            }

            /** BGM音量切り替え
             * @param dv 音量
             */
            public void ChangeDefBgmVolume(float dv)
            {
                // Playing slots apply the new value on the next MyUpdate, and fading slots apply
                // it at each fade step.
                bgmDefVolume = dv;
                volChanged = true;
            }

            /** SE音量切り替え
             * @param dv 音量
             */
            public void ChangeDefSeVolume(float dv)
            {

                // Only affects later PlaySe calls; sounds already started keep their volume.
                seDefVolume = dv;
            }

            /** BGM再生中かどうか
             */
            public bool IsPlayingBgm()
            {
                // Checks only the current slot, and a slot in Wait counts as not playing.
                if (m_bgm[bgmTarget].bgmState == BgmState.k_BgmState_Playing || m_bgm[bgmTarget].bgmState == BgmState.k_BgmState_Fade)
                {
                    return true;
                }
                return false;
            }

            public void DeleteDv()
            {
                // Unloads the audio data of each listed source's clip, detaches it, then empties
                // the list and disables the countdown.
                foreach (var d in dvList)
                {
                    d.clip.UnloadAudioData();
                    d.clip = null;
                }
                dvList.Clear();
                dvTime = -1;
            }
        }

    }
}
