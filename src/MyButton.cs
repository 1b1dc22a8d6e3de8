/*
 * Exposes an on-screen button through Input-style queries. OnPointerDown and OnPointerUp store the
 * press state and the frame each happened on. The Down and Up queries compare those frames with
 * the current frame count.
 */
using UnityEngine;
using UnityEngine.EventSystems;


public class MyButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    private bool isPressed;
    private int downFrame = -1;

    private int upFrame = -1;


    void Update () {
	
	}

	public void OnPointerUp(PointerEventData buttondata)
	{
		isPressed = false;
		upFrame = UnityEngine.Time.frameCount;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		isPressed = true;
		downFrame = UnityEngine.Time.frameCount;
	}

	public bool GetButton_{ get{ return isPressed;}}


	/// <summary>
	/// True only on the frame after the press: a press recorded at frame 100 reads true while
	/// frameCount is 101. The initial -1 keeps it false before any press.
	/// </summary>
	public bool GetButtonDown_{ get{ return downFrame!=-1 && downFrame-UnityEngine.Time.frameCount ==-1;}}

    public bool GetButtonUp_ { get { return upFrame != -1 && upFrame == UnityEngine.Time.frameCount - 1; } }



    public bool GetButton()
	{
		return isPressed;
	}

	public bool GetButtonDown()
	{
		return GetButtonDown_ ;
	}

	public bool GetButtonUp()
	{
		return GetButtonUp_;
	}
}
