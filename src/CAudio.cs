using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's sounds through two sources on its object: one loops the background music and
/// one plays the effects. Effects obey CFileData.bSound and the music obeys CFileData.bMusic.
/// </summary>
public class CAudio : MonoBehaviour
{
	private AudioSource m_oMusic;
	private AudioSource m_oEffect;
	private Dictionary<EuAudioType, AudioClip> m_dicClip = new Dictionary<EuAudioType, AudioClip>();

	protected virtual void Awake()
	{
		m_oMusic = gameObject.AddComponent<AudioSource>();
		m_oMusic.loop = true;
		m_oEffect = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// The sound art is missing, so each type has a blank half-second clip named after it.
	/// </summary>
	private AudioClip GetClip(EuAudioType euType)
	{
		if (!m_dicClip.ContainsKey(euType))
		{
			m_dicClip[euType] = AudioClip.Create(euType.ToString(), 22050, 1, 44100, false);
		}
		return m_dicClip[euType];
	}

	private bool IsMusic(EuAudioType euType)
	{
		return euType == EuAudioType.enum_type_background_ui || euType == EuAudioType.enum_type_background_game;
	}

	public void PlaySound(EuAudioType euType)
	{
		if (IsMusic(euType))
		{
			if (CFileData.bMusic)
			{
				m_oMusic.clip = GetClip(euType);
				m_oMusic.Play();
			}
		}
		else if (CFileData.bSound)
		{
			m_oEffect.PlayOneShot(GetClip(euType));
		}
	}

	public void StopSound(EuAudioType euType)
	{
		if (m_oMusic.clip == GetClip(euType))
		{
			m_oMusic.Stop();
		}
	}
}

/// <summary>
/// The menu scene's sounds; its music starts with the scene.
/// </summary>
public class CUIScenceAudio : CAudio
{
	public static CUIScenceAudio instance;

	protected override void Awake()
	{
		base.Awake();
		instance = this;
	}

	void Start()
	{
		PlaySound(EuAudioType.enum_type_background_ui);
	}

	void OnDestroy()
	{
		if (instance == this)
		{
			instance = null;
		}
	}
}

/// <summary>
/// The race scene's sounds; its music starts with the scene.
/// </summary>
public class CGameScenceAudio : CAudio
{
	public static CGameScenceAudio m_oInstance;

	protected override void Awake()
	{
		base.Awake();
		m_oInstance = this;
	}

	void Start()
	{
		PlaySound(EuAudioType.enum_type_background_game);
	}

	void OnDestroy()
	{
		if (m_oInstance == this)
		{
			m_oInstance = null;
		}
	}
}
