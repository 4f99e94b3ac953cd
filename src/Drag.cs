/*
 * Lets the player drag this object with the mouse and puts it back where it started on release,
 * raising down, move and up events so other scripts can react at each stage. The start position is
 * kept in GameManager.Instance.is_old_position between press and release.
 */
using UnityEngine;

/// <summary>
/// Unity sends mouse callbacks only to objects with a collider, so a box collider is required, and
/// adding this component at run time also adds one.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour
{
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    private Vector3 screenPoint;
    private Vector3 offset;


    void OnMouseDown()
    {
        GameManager.Instance.is_old_position = this.gameObject.transform.position;
        // Keeps the distance between the grab point and the object's origin, so the object does
        // not jump to sit centred under the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));

        if (ActionDownEvent != null)
        {
            ActionDownEvent.Invoke();
        }
    }

    void OnMouseDrag()
    {
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;

        if (ActionMoveEvent != null)
        {
            ActionMoveEvent.Invoke();
        }

    }

    void OnMouseUp()
    {
        // Whatever the drag did, release restores the position saved on press.
        this.gameObject.transform.position = GameManager.Instance.is_old_position;

        if (ActionUpEvent != null)
        {
            ActionUpEvent.Invoke();
        }
    }
}
