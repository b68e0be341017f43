/*
 * Eases the camera toward a target plus offset each physics step, and saves PixelData when the
 * application quits. Instance is set in Awake so other scripts can redirect the camera through
 * SetTarget or ResetTarget, both of which restart the easing timer.
 */
using UnityEngine;

public class CameraController : WizardBehaviour
{
	public static CameraController Instance;

	public Transform target;
	public Vector3 offset = new Vector3(0.0f, 1.25f, 0.0f);
	public float lerpTime = 1.0f;

	private float m_lerpTimer = 0.0f;

	private Camera m_camera;

	public Camera cameraController
	{
		get
		{
			if(!m_camera)
			{
				m_camera = GetComponent<Camera>();
			}
			return m_camera;
		}

		set
		{
			m_camera = value;
		}
	}

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		if(!target)
		{
			target = WizardController.instance.transform;
		}
	}

	void FixedUpdate()
	{
		if(WizardController.instance.dead) { return; }

		m_lerpTimer = m_lerpTimer + Time.deltaTime;
		
		if(m_lerpTimer > 0.0f)
		{
			if(transform.position != target.position + offset)
			{
				// The blend factor grows with the timer, so the camera starts slowly and speeds
				// up. With lerpTime 1 and a 0.02 step, after 10 steps the factor is 0.2 × 0.05 =
				// 0.01. Assigning a Vector2 sets z to 0.
				transform.position = Vector2.Lerp(transform.position, target.position + offset, (m_lerpTimer / lerpTime) * (Time.deltaTime * 2.5f));
			}
			else
			{
				// The timer resets only on exact arrival at the goal.
				m_lerpTimer = 0.0f;
			}
		}
	}

	public void SetTarget(Transform t)
	{
		target = t;
		m_lerpTimer = 0.0f;
	}

	public void ResetTarget()
	{
		target = WizardController.instance.transform;
		m_lerpTimer = 0.0f;
	}

	void OnApplicationQuit()
	{
		PixelData.Save();
	}

	void RoundPosition()
	{
		Vector3 position = transform.position;
		
		// Rounds each axis to two decimals, so 1.236 becomes 1.24.
		position.x = Mathf.Round(position.x * 100.0f) / 100.0f;
		position.y = Mathf.Round(position.y * 100.0f) / 100.0f;
		position.z = Mathf.Round(position.z * 100.0f) / 100.0f;
		
		transform.position = position;
	}
}
