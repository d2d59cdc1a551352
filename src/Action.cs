using UnityEngine;
using System.Xml.Serialization;
using System;


/// <summary>
/// One battle playback step; play_animationToEnd is polled until it returns true.
/// </summary>
public class Action
{
	public string adiouName = null;

	public bool bool_playAnimationToEnd = true;

	public GameObject m_animation = null; //Fight man or Target

	public string  anim_name = null;

	public bool isWaitEnd = false;

	public float f_endTime = 0;

	public bool bool_number = false;//Bool for number

	public int int_hitType;

	public bool bool_comb;

	public int int_number;
	
	private action_type m_action_type;

	public string[] buff;//buff name

	public int skillName = 0;

	
	public void SetAdiouName(string ad){
		adiouName = ad;
	}

	public void set_animation(GameObject a, string s,bool b,action_type c,int d)
	{

		m_animation = a;

		if (a.animation != null) {
						// Stops the clip playing on its own, so it starts only when this step
						// calls Play.
						a.animation.playAutomatically = false;
				}

		anim_name = s;

		isWaitEnd = b;

		m_action_type = c;

		// d is in hundredths of a second, e.g. 150 triggers at 1.5 s; 0 or less waits for the clip
		// to finish.
		f_endTime = d/100f;
	}

	public void set_animation(GameObject a, int s,bool b,action_type c,int d)
	{
		m_animation = a;
		
		if (a.animation != null) {
			a.animation.playAutomatically = false;
		}
		
		anim_name = s.ToString();
		
		isWaitEnd = b;
		
		m_action_type = c;
		
		f_endTime = d/100f;
	}

	public void set_number(int a,bool b,int c)
	{
		bool_number = true;

		int_hitType = a;

		bool_comb = b;

		int_number = c;
	}

	public void set_bout(int b,action_type c)
	{
		isWaitEnd = false;

		int_number = b;

		m_action_type = c;
	}

	public void setBuffL(string[] a)
	{
		m_action_type = action_type.buffL;
		
		buff = a;

		isWaitEnd = false;
	}
	
	public void setBuffR(string[] a)
	{
		m_action_type = action_type.buffR;
		
		buff = a;

		isWaitEnd = false;
	}
	
	public void setSkillNameL(int a)
	{
		m_action_type = action_type.skillNameL;
		
		// Stored zero-based: a of 1 gives 0.
		skillName = a-1;

		isWaitEnd = false;
	}
	
	public void setSkillNameR(int a)
	{
		m_action_type = action_type.skillNameR;
		
		skillName = a-1;

		isWaitEnd = false;
	}
	

	public action_type GetAction_type()
	{
		return m_action_type;
	}

	/// <summary>
	/// True means the step is done and playback may move on; false means call again.
	/// </summary>
	public bool play_animationToEnd(string s_name) 
	{
		if (isWaitEnd)//Here, Must  wait  animation  Compled
		{
			if (m_action_type == action_type.anim) {	//Is animation
					
					// Without an Animation component the step counts as done at once.
					if (m_animation.animation == null) {	//no animation compent,so no use
							return true;
					}
	
					// The first call starts the clip, number, particles and sound, then returns
					// false.
					if (bool_playAnimationToEnd) {
				// Show the number.
						if (bool_number) {
							m_animation.GetComponent<ShowNumber> ().setNumber (int_number, false, Color.red);
						}

						m_animation.animation.Play (s_name);

						if (m_animation.GetComponent<ParticleSystemInterFace> () != null) {
							m_animation.GetComponent<ParticleSystemInterFace> ().Play ();
						}

						if (adiouName != null) {
							Audio.PlaySound (adiouName);
						}
						
						// Clearing this flag marks the clip as started, so later calls check for
						// completion instead of restarting it.
						bool_playAnimationToEnd = false;

						return false;
					} else if (!m_animation.animation.isPlaying) { // action is compled
							// Re-arms the flag so the step can play again.
							ready ();

						return true;//action end
							
					} else if (f_endTime > 0 && m_animation.animation[s_name].time >= f_endTime) {	// The animation is playing,and it on trigger time
							ready ();
	
							return true;
					} else {	//The animation is playing,but not  on trigger time
						return false;
					}
								
			} else {//no animation,no play
				ready ();

				return true;
			}			
						
					
		} else {//Here, Must Not wait
			// A non-waiting animation starts and re-arms at once.
			if (m_action_type == action_type.anim) {
					//Play the animation, -- not wait next action
				if (m_animation.animation == null) {	//no animation compent,so no use
					return true;
				}

				//playEffect animation;
				if (m_animation.GetComponent<ParticleSystemInterFace> () != null) {
					m_animation.GetComponent<ParticleSystemInterFace> ().Play ();
				}
				
				m_animation.animation.Play (s_name);
				if (adiouName != null) {
					Audio.PlaySound (adiouName);
				}
				if (bool_number) {
					m_animation.GetComponent<ShowNumber> ().setNumber (int_number, false, Color.red);
				}

					ready ();
				
					return true;
			} else {//no animation,no play
					ready ();
					
					return true;
					
			}
		}
	}

	public void ready()
	{
		bool_playAnimationToEnd = true;
	}

	void Start () {	
	}
	
	void Update () {
		if (m_action_type == action_type.anim) {
			
			if (!bool_playAnimationToEnd) {
				// The animation is playing,no on trigger
				if (!m_animation.animation.isPlaying) { //action is compled
					
					// Remove the number.						
					if (bool_number) {
						m_animation.GetComponent<ShowNumber> ().NumberEnd ();
					}
			
					ready ();
					
				} else if (f_endTime > 0 && m_animation.animation[anim_name].time >= f_endTime) {// The animation is playing,and it on trigger time
					
					ready ();
				} else {//The animation is playing,but not  triggered					
					
					return;
				}	
			}
			
			return;
		}	
	}

}
