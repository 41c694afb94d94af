/*
 * Browses eight lists of effect prefabs, one list per element, with one instance on screen at a
 * time. Update turns single taps, short mouse clicks and arrow or space key releases into index
 * changes. Every path ends in ShowParticle, which wraps both indices, refreshes the two labels and
 * replaces the live instance with the chosen prefab. Both indices start at -1, so the keys stay
 * inert until Start finds a non-empty list.
 */
using UnityEngine;
using UnityEngine.UI;

public class GE_Elementals_Demo : MonoBehaviour
{ 
	public Color m_ColorFire = new Color(1f, 1f, 1f, 1f);
	public Color m_ColorWater = new Color(1f, 1f, 1f, 1f);
	public Color m_ColorWind = new Color(1f, 1f, 1f, 1f);
	public Color m_ColorEarth = new Color(1f, 1f, 1f, 1f);
	public Color m_ColorThunder = new Color(1f, 1f, 1f, 1f);
	public Color m_ColorIce = new Color(1f, 1f, 1f, 1f);
	public Color m_ColorLight = new Color(1f, 1f, 1f, 1f);
	public Color m_ColorDarkness = new Color(1f, 1f, 1f, 1f);

	public GameObject[] m_PrefabListFire;
	public GameObject[] m_PrefabListWater;
	public GameObject[] m_PrefabListWind;
	public GameObject[] m_PrefabListEarth;
	public GameObject[] m_PrefabListThunder;
	public GameObject[] m_PrefabListIce;
	public GameObject[] m_PrefabListLight;
	public GameObject[] m_PrefabListDarkness;

	private GameObject[] m_CurrentCategory;
	private GameObject m_CurrentParticle;

	private Text m_Category;
	private Text m_Particle;

	private int m_CurrentCategoryIndex = -1;
	private int m_CurrentParticleIndex = -1;

	private string m_CategoryName = string.Empty;
	private string m_ParticleName = string.Empty;

	/// <summary>
	/// Where the left button went down; it is compared with the release point to tell a click from
	/// a drag.
	/// </summary>
	private Vector3 m_PreviousMousePosition;
	/// <summary>
	/// Set when a touch begins and cleared if the touch moves, so only a touch that ends without
	/// moving replays the effect.
	/// </summary>
	private bool m_ShowParticleWhenTouchEnded;

	void Start()
	{
		// Start opens category 0, which shows no effect while the Fire list is empty.
		if (m_PrefabListFire.Length > 0 ||
			m_PrefabListWind.Length > 0 ||
			m_PrefabListWater.Length > 0 ||
			m_PrefabListEarth.Length > 0 ||
			m_PrefabListIce.Length > 0 ||
			m_PrefabListThunder.Length > 0 ||
			m_PrefabListLight.Length > 0 ||
			m_PrefabListDarkness.Length > 0)
		{
			m_CurrentCategoryIndex = 0;
			m_CurrentParticleIndex = 0;
			ShowParticle();
		}
	}

	void Update()
	{
		// Only a single touch is handled; with two or more fingers, both the touch and the mouse
		// branches are skipped.
		if (Input.touchCount == 1)
		{
			Touch touch = Input.GetTouch(0);
			if (touch.phase == TouchPhase.Began)
			{
				m_ShowParticleWhenTouchEnded = true;
			}
			else if (touch.phase == TouchPhase.Moved)
			{
				m_ShowParticleWhenTouchEnded = false;
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				if (m_ShowParticleWhenTouchEnded)
				{
					ShowParticle();
				}
				m_ShowParticleWhenTouchEnded = false;
			}
		}
		else if (Input.touchCount == 0)
		{
			if (Input.GetMouseButtonDown(0))
			{
				m_PreviousMousePosition = Input.mousePosition;
			}
			else if (Input.GetMouseButtonUp(0))
			{
				// The mouse positions are cut to 2D. A press at (100,100) released at (103,104) is
				// exactly 5 away, which is not under 5, so nothing replays.
				float distance = Vector2.Distance(Input.mousePosition, m_PreviousMousePosition);
				if (distance < 5f)
				{
					ShowParticle();
				}
			}
		}

		if (m_CurrentCategoryIndex != -1 && m_CurrentParticleIndex != -1)
		{
			// Up and Down step the category, Left and Right step the effect, and Space replays the
			// current one; all keys act on release.
			if (Input.GetKeyUp(KeyCode.UpArrow))
			{
				PreviousCategory();
			}
			else if (Input.GetKeyUp(KeyCode.DownArrow))
			{
				NextCategory();
			}
			else if (Input.GetKeyUp(KeyCode.LeftArrow))
			{
				PreviousParticle();
			}
			else if (Input.GetKeyUp(KeyCode.RightArrow))
			{
				NextParticle();
			}
			else if (Input.GetKeyUp(KeyCode.Space))
			{
				ShowParticle();
			}
		}
	}

	/// <summary>
	/// A category change always restarts at the first effect; ShowParticle wraps the category
	/// index.
	/// </summary>
	public void PreviousCategory()
	{
		m_CurrentCategoryIndex--;
		m_CurrentParticleIndex = 0;
		ShowParticle();
	}

	public void NextCategory()
	{
		m_CurrentCategoryIndex++;
		m_CurrentParticleIndex = 0;
		ShowParticle();
	}

	public void PreviousParticle()
	{
		m_CurrentParticleIndex--;
		ShowParticle();
	}

	public void NextParticle()
	{
		m_CurrentParticleIndex++;
		ShowParticle();
	}

	public void ShowParticle()
	{
		// There are eight categories, so stepping past 7 goes to 0 and stepping below 0 goes to 7.
		if (m_CurrentCategoryIndex > 7)
		{
			m_CurrentCategoryIndex = 0;
		}
		else if (m_CurrentCategoryIndex < 0)
		{
			m_CurrentCategoryIndex = 7;
		}

		// The label texts are found by object name on every call; if one is not found, its field
		// keeps its last value.
		GameObject gameObject = GameObject.Find("Text Category_Name");
		if (gameObject)
		{
			m_Category = gameObject.GetComponent<Text>();
		}

		gameObject = GameObject.Find("Text Particle_Name");
		if (gameObject)
		{
			m_Particle = gameObject.GetComponent<Text>();
		}

		// Each category sets its list, its upper-case title and one color shared by both labels;
		// the colors default to white.
		if (m_CurrentCategoryIndex == 0)
		{
			m_CurrentCategory = m_PrefabListFire;
			m_CategoryName = "FIRE";
			m_Category.color = m_ColorFire;
			m_Particle.color = m_ColorFire;
		}
		else if (m_CurrentCategoryIndex == 1)
		{
			m_CurrentCategory = m_PrefabListWater;
			m_CategoryName = "WATER";
			m_Category.color = m_ColorWater;
			m_Particle.color = m_ColorWater;
		}
		else if (m_CurrentCategoryIndex == 2)
		{
			m_CurrentCategory = m_PrefabListWind;
			m_CategoryName = "WIND";
			m_Category.color = m_ColorWind;
			m_Particle.color = m_ColorWind;
		}
		else if (m_CurrentCategoryIndex == 3)
		{
			m_CurrentCategory = m_PrefabListEarth;
			m_CategoryName = "EARTH";
			m_Category.color = m_ColorEarth;
			m_Particle.color = m_ColorEarth;
		}
		else if (m_CurrentCategoryIndex == 4)
		{
			m_CurrentCategory = m_PrefabListThunder;
			m_CategoryName = "THUNDER";
			m_Category.color = m_ColorThunder;
			m_Particle.color = m_ColorThunder;
		}
		else if (m_CurrentCategoryIndex == 5)
		{
			m_CurrentCategory = m_PrefabListIce;
			m_CategoryName = "ICE";
			m_Category.color = m_ColorIce;
			m_Particle.color = m_ColorIce;
		}
		else if (m_CurrentCategoryIndex == 6)
		{
			m_CurrentCategory = m_PrefabListLight;
			m_CategoryName = "LIGHT";
			m_Category.color = m_ColorLight;
			m_Particle.color = m_ColorLight;
		}
		else if (m_CurrentCategoryIndex == 7)
		{
			m_CurrentCategory = m_PrefabListDarkness;
			m_CategoryName = "DARKNESS";
			m_Category.color = m_ColorDarkness;
			m_Particle.color = m_ColorDarkness;
		}

		m_Category.text = m_CategoryName;

		// Wraps the effect index against the chosen list: with 3 prefabs, index 3 becomes 0 and -1
		// becomes 2.
		if (m_CurrentParticleIndex >= m_CurrentCategory.Length)
		{
			m_CurrentParticleIndex = 0;
		}
		else if (m_CurrentParticleIndex < 0)
		{
			m_CurrentParticleIndex = m_CurrentCategory.Length - 1;
		}

		// An empty list clears the effect and its label; the index stays 0 so the keys keep working.
		if (m_CurrentCategory.Length == 0)
		{
			m_CurrentParticleIndex = 0;
			m_Particle.text = string.Empty;
			if (m_CurrentParticle != null)
			{
				DestroyObject(m_CurrentParticle);
			}
			return;
		}

		m_ParticleName = m_CurrentCategory[m_CurrentParticleIndex].name;
		// The label shows the 1-based position over the count, such as "(2/3) ", followed by the
		// prefab name.
		m_Particle.text = "(" + (m_CurrentParticleIndex + 1).ToString() + "/" + m_CurrentCategory.Length.ToString() + ") " + m_ParticleName;

		// The previous instance is destroyed before the new one is created, so only the newest
		// instance is kept in m_CurrentParticle.
		if (m_CurrentParticle != null)
		{
			DestroyObject(m_CurrentParticle);
		}
		m_CurrentParticle = Instantiate(m_CurrentCategory[m_CurrentParticleIndex]);
	}
}
