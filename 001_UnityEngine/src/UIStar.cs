/*
 * Star icon that shows its empty or its full sprite as chosen by SetActive. It starts empty in
 * Awake until SetActive(true) is called.
 */
using UnityEngine;

public class UIStar : MonoBehaviour {

    public UISprite m_empty;
    public UISprite m_full;

    void Awake()
    {
        SetActive(false);
    }

	void Start () 
    {
	
	}
    
    public void SetActive(bool b)
    {
        if (b)
        {
            m_empty.gameObject.SetActive(false);
            m_full.gameObject.SetActive(true);  
        }
        else
        {
            m_empty.gameObject.SetActive(true);
            m_full.gameObject.SetActive(false);
        }
    }
}
