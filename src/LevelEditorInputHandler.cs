using UnityEngine;
using System;

public class LevelEditorInputHandler : MonoBehaviour
{
    public static LevelEditorInputHandler instance;
    public GameObject LasetSelectedBlock;
    public Action<GameObject, Vector3> ClickBlockAction;
    EditorCameraController CameraController;
    Vector3 ClickDownPos;
    Vector3 LastDragPos;
    bool didDrag = false;

    private void Awake()
    {
        instance = this;
    }


    void Start()
    {
        CameraController = Camera.main.GetComponent<EditorCameraController>();
    }

    void Update()
    {
        // While a message or the wave menu is open, no mouse state is read, including releases.
        if (EditorMessageScript.instance != null && EditorMessageScript.instance.IsActive())
        {
            return;
        }

        if (EditorWaveMenuItem.instance != null && EditorWaveMenuItem.instance.IsShowing)
        {
            return;
        }

        // All three can run in one frame; on the press frame MouseDrag runs too, at zero distance.
        if (Input.GetMouseButtonDown(0))
            MouseDown();


        if (Input.GetMouseButton(0))
            MouseDrag();


        if (Input.GetMouseButtonUp(0))
            MouseUp();
    }

    /// <summary>
    /// Mouses the down.
    /// </summary>
    void MouseDown()
    {
        ClickDownPos = GetMousePosition(); // get the first position
        LastDragPos = ClickDownPos; // set the position as last drag value
    }

    /// <summary>
    /// Mouses the drag.
    /// </summary>
    void MouseDrag()
    {
        // The threshold is 5 world units from the press point. Once passed, the gesture stays a
        // drag until release, even if the cursor comes back.
        if (Vector3.Distance(ClickDownPos, GetMousePosition()) > 5) // if the position is more then 5 units away from the first position is drag and not click 
        {
            didDrag = true; // set the value as is has been drag
        }

        if (didDrag) // if is drag move the camera via the scripts 
        {
            MoveCamera();
        }

        // Updated every held frame, so each camera move uses only the last frame's motion and does
        // not jump by the whole threshold.
        LastDragPos = GetMousePosition(); // set the last position 
    }

    /// <summary>
    /// Mouses up.
    /// </summary>
    void MouseUp()
    {
        if (ClickBlockAction != null && !didDrag) // if the is drag is false 
        {
            Vector3 mousePosition = GetMousePosition();

            foreach (LevelEditorCube block in LevelEditorGrid.instance.Blocks) // loop all blocks 
            {
                // Takes the first block within 5 units, half of BlockSize, so normally only one
                // block centre qualifies. Inactive blocks are included.
                if (Vector3.Distance(mousePosition, block.transform.position) < 5) // if is nearest then 5 units send click event 
                {
                    OnClickBlock(block.gameObject, mousePosition);
                    break;
                }
            }
        }

        // Reset on every release so the next press starts as a click.
        didDrag = false; // set to false
    }

    /// <summary>
    /// Moves the camera.
    /// </summary>
    void MoveCamera()
    {
        Vector3 cpos = Camera.main.transform.position;
        // Moving the camera against the cursor's world motion keeps the ground point under the
        // cursor. y is dropped so the height never changes.
        Vector3 dir = GetMousePosition() - LastDragPos;
        dir.y = 0;
        cpos -= dir;
        Camera.main.transform.position = cpos;
        CameraController.ResetPositionOnEdge();
    }

    /// <summary>
    /// Gets the mouse position.
    /// </summary>
    /// <returns>The mouse position.</returns>
    Vector3 GetMousePosition()
    {
        Vector3 screenPoint = Input.mousePosition;
        // The depth is the camera height, so the point lands on y = 0 only when the camera looks
        // straight down.
        screenPoint.z = Camera.main.transform.position.y;
        return Camera.main.ScreenToWorldPoint(screenPoint);
    }

    /// <summary>
    /// Raises the clicked on block event.
    /// </summary>
    void OnClickBlock(GameObject block, Vector3 mousePosition)
    {
        if (ClickBlockAction != null)
            ClickBlockAction(block, mousePosition);
    }

    /// <summary>
    /// Raises the clicked path create event.
    /// </summary>
    public void OnClickedPathCreate()
    {
        ClickBlockAction = SetPathStart;
    }

    /// <summary>
    /// Sets the path start.
    /// </summary>
    void SetPathStart(GameObject block, Vector3 mousePosition)
    {
        // Clicks on non-edge blocks are ignored and the action stays armed.
        if (block.GetComponent<LevelEditorCube>().IsEdge) // if cube was the edge 
        {
            LevelEditorPathCreation.instance.SetStartingPoints(block, mousePosition); // create starting points 
            // Cleared so the next click does not start another path.
            ClickBlockAction = null;
            EditorPathMenu.instance.OnPathCountChanged();
        }
    }

    /// <summary>
    /// Raises the clicked prop item event.
    /// </summary>
    public void OnClickedPropItem(Action<GameObject, Vector3> clickBlockAction)
    {
        ClickBlockAction = clickBlockAction;
    }
}
