/*
 * Lets the player drag named scene objects with the mouse and drop each one into a fixed target
 * window, which moves a guided step sequence forward. On press, the object is raised in draw
 * order, and the hint arrow is either hidden or handed to Factory.downArrow. During the drag the
 * object follows the pointer. Once its world position falls strictly inside a rectangle chosen by
 * its name, it is snapped into place, loses its Drag and BoxCollider so it cannot be picked up
 * again, and MilkStory or Factory is told which step finished. On release without a snap, the
 * object jumps back to its start spot and the hint arrow is shown again. Each of the three mouse
 * handlers raises its matching event last, after the per-name work.
 */
using UnityEngine;
using System;

/// <summary>
/// Unity sends OnMouseDown, OnMouseDrag and OnMouseUp only to objects that have a collider.
/// RequireComponent makes Unity add a BoxCollider whenever this component is added in the editor.
/// </summary>
[RequireComponent(typeof(BoxCollider))]

public class Drag : MonoBehaviour {
    /// <summary>
    /// Only the z component is read. It is the depth passed to ScreenToWorldPoint in both
    /// OnMouseDown and OnMouseDrag, so the press and every drag frame map the pointer at the same
    /// depth and the stored offset stays consistent between them.
    /// </summary>
    private Vector3 screenPoint;
    /// <summary>
    /// Holds the gap between the object's world position and the pointer's world point at the
    /// moment of the press. Adding it back on each drag frame keeps the grabbed spot under the
    /// pointer, so the pivot does not jump onto the cursor.
    /// </summary>
    private Vector3 offset;

    /// <summary>
    /// These three parameterless events let other components react to press, drag and release. Each
    /// is raised only after the name-specific handling in its handler has run.
    /// </summary>
    public event Action ActionDownEvent;
    public event Action ActionMoveEvent;
    public event Action ActionUpEvent;
 
    void OnMouseDown() {
        // Worked example: the object is at (2, 1) and the pointer maps to (2.5, 0.8), so offset is
        // (-0.5, 0.2). If a later drag frame maps the pointer to (3, 1), the object moves to (2.5,
        // 1.2).
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // The alpha of 0 hides the arrow without deactivating it. This matters because
        // GameObject.Find only returns active objects, and later lookups of "Arrow" in this class
        // depend on finding it.
        if (transform.name == "MilkPipe1") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            // Raising SortingOrder to 10 makes the held piece draw above its neighbours while it
            // is dragged.
            GameObject.Find("MilkPipe1").GetComponent<tk2dSprite>().SortingOrder = 10;
            // This halts the looping MoveTo that OnMouseUp starts on the arrow, so the hidden
            // arrow does not keep animating while a piece is held.
            iTween.Stop(GameObject.Find("Arrow"));
        }
        if (transform.name == "MilkPipe2") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkPipe2").GetComponent<tk2dSprite>().SortingOrder = 10;
            iTween.Stop(GameObject.Find("Arrow"));
        }
        if (transform.name == "MilkPipe3") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkPipe3").GetComponent<tk2dSprite>().SortingOrder = 10;
            iTween.Stop(GameObject.Find("Arrow"));
        }
        if (transform.name == "MilkPipe4") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkPipe4").GetComponent<tk2dSprite>().SortingOrder = 10;
            iTween.Stop(GameObject.Find("Arrow"));
        }
        // The bottle branches repeat the pipe steps exactly: hide the arrow, raise this sprite to
        // order 10, and stop the arrow tween.
        if (transform.name == "Bottle1") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("Bottle1").GetComponent<tk2dSprite>().SortingOrder = 10;
            iTween.Stop(GameObject.Find("Arrow"));
        }
        if (transform.name == "Bottle2") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("Bottle2").GetComponent<tk2dSprite>().SortingOrder = 10;
            iTween.Stop(GameObject.Find("Arrow"));
        }
        if (transform.name == "Bottle3") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("Bottle3").GetComponent<tk2dSprite>().SortingOrder = 10;
            iTween.Stop(GameObject.Find("Arrow"));
        }

        // The bowl, its butter and its second bowl sprite go to orders 10, 11 and 12. This keeps
        // the three stacked in that order while all of them draw above lower sprites. Bowl1 and
        // Bowl2 pass different coordinate pairs to Factory.downArrow.
        if (transform.name == "Bowl1") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("Bowl1").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Butter1").GetComponent<tk2dSprite>().SortingOrder = 11;
            GameObject.Find("Bowl(1)2nd").GetComponent<tk2dSprite>().SortingOrder = 12;
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(12.08f,6.6f);
            
        }
        if (transform.name == "Bowl2") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("Bowl2").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Butter2").GetComponent<tk2dSprite>().SortingOrder = 11;
            GameObject.Find("Bowl(2)2nd").GetComponent<tk2dSprite>().SortingOrder = 12;  
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(15.22f,6.63f);
        }
        // All four milk bottles raise their bottle and matching milk sprite to 10 and 11. They
        // also pass the same pair (22.03, 0.98) to downArrow, a point that lies inside their
        // shared snap window in OnMouseDrag (x 21.08 to 22.95, y -0.11 to 1.01).
        if (transform.name == "MilkBottle2") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkBottle2").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Milk2").GetComponent<tk2dSprite>().SortingOrder = 11;
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(22.03f,0.98f);
        }
        if (transform.name == "MilkBottle1") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkBottle1").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Milk1").GetComponent<tk2dSprite>().SortingOrder = 11;
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(22.03f,0.98f);
        }
        if (transform.name == "MilkBottle3") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkBottle3").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Milk3").GetComponent<tk2dSprite>().SortingOrder = 11;
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(22.03f,0.98f);
        }
        if (transform.name == "MilkBottle4") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkBottle4").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Milk4").GetComponent<tk2dSprite>().SortingOrder = 11;
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(22.03f,0.98f);
        }
        // The milk boxes raise only their own sprite; no companion sprite is reordered. Each box
        // sends downArrow its own coordinate pair.
        if (transform.name == "MilkBox5") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkBox5").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(30.09f,1.33f);
        }
        if (transform.name == "MilkBox4") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkBox4").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(30.85f,2.19f);
        }
        if (transform.name == "MilkBox3") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkBox3").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(28.73f,1.19f);
        }
        if (transform.name == "MilkBox2") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkBox2").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(29.27f,2.17f);
        }
        if (transform.name == "MilkBox1") {
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("MilkBox1").GetComponent<tk2dSprite>().SortingOrder = 10;
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(27.36f,1.3f);
        }

        // The null check skips the call when nothing has subscribed. Invoking an event with no
        // handlers would throw a NullReferenceException.
        if (ActionDownEvent != null) {
            ActionDownEvent();
        }
    }

    void OnMouseDrag() {
        // The same screenPoint.z depth as the press is used here, so that the offset computed in
        // OnMouseDown still lines up.
        Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        // Pipes have a vertical limit. A new position is accepted only while the computed y is
        // below -0.43. Otherwise the whole position, including x, stays where it was this frame.
        // Example: if the pointer yields (-2.0, -0.2), the pipe does not move at all.
        if (transform.name == "MilkPipe1" || transform.name == "MilkPipe2" || transform.name == "MilkPipe3" || transform.name == "MilkPipe4") {
            // This writes the computed y to the console on every drag frame for any pipe.
            Debug.Log(curPosition.y);
            if (curPosition.y < -0.43f) {
                // z is forced to 0 and offset.z is ignored, so the piece always stays on the z = 0
                // plane.
                gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
            }
        }
        else {
            // Every non-pipe name, including names not listed anywhere, follows the pointer with
            // no limit.
            gameObject.transform.position = new Vector3(curPosition.x, curPosition.y, 0);
        }



        // Each snap test runs after this frame's move and uses world position. Four strict
        // comparisons form an open rectangle, here x from -2.4 to -2.21 and y from -1.117 to
        // -0.68. Example: at (-2.3, -0.9) every test passes and the pipe locks at local (-2.25,
        // -0.87). A point exactly on an edge, such as x = -2.4, does not snap.
        if (transform.name == "MilkPipe1") {
            if (GameObject.Find("MilkPipe1").transform.position.x > -2.4f) {
                if (GameObject.Find("MilkPipe1").transform.position.y > -1.117f) {
                    if (GameObject.Find("MilkPipe1").transform.position.x < -2.21f) {
                        if (GameObject.Find("MilkPipe1").transform.position.y < -0.68f) {
                            Debug.Log("firstMIlk");
                            // The hint arrow is hidden again here, because a snap completes this
                            // step.
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            // Destroy takes effect at the end of the frame, so the rest of this
                            // method, including ActionMoveEvent, still runs now. With the Drag and
                            // BoxCollider gone, the object receives no further mouse callbacks, so
                            // a snapped piece stays fixed and its OnMouseUp reset never runs.
                            Destroy(GameObject.Find("MilkPipe1").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkPipe1").GetComponent<BoxCollider>());
                            // This sets localPosition, so the snap point is relative to the
                            // parent, while the window test above used world position.
                            gameObject.transform.localPosition = new Vector3(-2.25f, -0.87f, 0);
                            // Each pipe reports a different MilkStory method: MilkPipe1 through
                            // MilkPipe4 call firstPipe, SecondPipe, ThirdPipe and FourthPipe.
                            GameObject.Find("MilkStory").GetComponent<MilkStory>().firstPipe();
                        }
                    }
                }
            }
        }
        // MilkPipe2's window is x from -2.685 to -2.426 and y from -1.115 to -0.818. It snaps to
        // local (-2.56, -0.95).
        if (transform.name == "MilkPipe2") {
            if (GameObject.Find("MilkPipe2").transform.position.x > -2.685f) {
                if (GameObject.Find("MilkPipe2").transform.position.y > -1.115f) {
                    if (GameObject.Find("MilkPipe2").transform.position.x < -2.426f) {
                        if (GameObject.Find("MilkPipe2").transform.position.y < -0.818f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkPipe2").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkPipe2").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-2.56f, -0.95f, 0);
                            GameObject.Find("MilkStory").GetComponent<MilkStory>().SecondPipe();
                        }
                    }
                }
            }
        }
        // MilkPipe3's window is x from -2.974 to -2.679 and y from -1.105 to -0.796. It snaps to
        // local (-2.84, -0.91).
        if (transform.name == "MilkPipe3") {
            if (GameObject.Find("MilkPipe3").transform.position.x > -2.974f) {
                if (GameObject.Find("MilkPipe3").transform.position.y > -1.105f) {
                    if (GameObject.Find("MilkPipe3").transform.position.x < -2.679f) {
                        if (GameObject.Find("MilkPipe3").transform.position.y < -0.796f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkPipe3").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkPipe3").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-2.84f, -0.91f, 0);
                            GameObject.Find("MilkStory").GetComponent<MilkStory>().ThirdPipe();
                        }
                    }
                }
            }
        }
        // MilkPipe4's window is x from -3.117 to -2.79 and y from -0.998 to -0.734. It snaps to
        // local (-2.93, -0.83).
        if (transform.name == "MilkPipe4") {
            if (GameObject.Find("MilkPipe4").transform.position.x > -3.117f) {
                if (GameObject.Find("MilkPipe4").transform.position.y > -0.998f) {
                    if (GameObject.Find("MilkPipe4").transform.position.x < -2.79f) {
                        if (GameObject.Find("MilkPipe4").transform.position.y < -0.734f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkPipe4").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkPipe4").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-2.93f, -0.83f, 0);
                            GameObject.Find("MilkStory").GetComponent<MilkStory>().FourthPipe();
                        }
                    }
                }
            }
        }
        // The bottle windows are much larger than the pipe windows. Bottle1 accepts x from -10.81
        // to -9.16 and y from -0.3 to 2.06. All three bottles snap to the same local y, 0.8498611,
        // and differ only in x.
        if (transform.name == "Bottle1") {
            if (GameObject.Find("Bottle1").transform.position.x > -10.81f) {
                if (GameObject.Find("Bottle1").transform.position.y > -0.3f) {
                    if (GameObject.Find("Bottle1").transform.position.x < -9.16f) {
                        if (GameObject.Find("Bottle1").transform.position.y < 2.06f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("Bottle1").GetComponent<Drag>());
                            Destroy(GameObject.Find("Bottle1").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-10.0964f, 0.8498611f, 0);
							// The bottles report firstBottle, secondBottle and thirdBottle on
							// MilkStory, one per name.
							GameObject.Find ("MilkStory").GetComponent<MilkStory> ().firstBottle ();
                        }
                    }
                }
            }
        }
        // Bottle2's window, x from -9.37 to -7.98, overlaps Bottle1's range between -9.37 and
        // -9.16. Each object only tests its own window, so the overlap has no effect.
        if (transform.name == "Bottle2") {
            if (GameObject.Find("Bottle2").transform.position.x > -9.37f) {
                if (GameObject.Find("Bottle2").transform.position.y > -0.23f) {
                    if (GameObject.Find("Bottle2").transform.position.x < -7.98f) {
                        if (GameObject.Find("Bottle2").transform.position.y < 1.99f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("Bottle2").GetComponent<Drag>());
                            Destroy(GameObject.Find("Bottle2").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(-8.574055f, 0.8498611f, 0);
							GameObject.Find ("MilkStory").GetComponent<MilkStory> ().secondBottle ();
                        }
                    }
                }
            }
        }
        if (transform.name == "Bottle3") {
            if (GameObject.Find("Bottle3").transform.position.x > -7.83f) {
                if (GameObject.Find("Bottle3").transform.position.y > -0.16f) {
                    if (GameObject.Find("Bottle3").transform.position.x < -6.32f) {
                        if (GameObject.Find("Bottle3").transform.position.y < 1.92f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("Bottle3").GetComponent<Drag>());
                            Destroy(GameObject.Find("Bottle3").GetComponent<BoxCollider>());
							gameObject.transform.localPosition = new Vector3(-7.061583f, 0.8498611f, 0);
							GameObject.Find ("MilkStory").GetComponent<MilkStory> ().thirdBottle ();
                        }
                    }
                }
            }
        }        
        // The bowls use the same y band, 5.67 to 6.59, and different x ranges. On a snap they tell
        // Factory firstDoor or secondDoor instead of MilkStory.
        if (transform.name == "Bowl1") {
            if (GameObject.Find("Bowl1").transform.position.x > 10.53f) {
                if (GameObject.Find("Bowl1").transform.position.y > 5.67f) {
                    if (GameObject.Find("Bowl1").transform.position.x < 13.65f) {
                        if (GameObject.Find("Bowl1").transform.position.y < 6.59f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("Bowl1").GetComponent<Drag>());
                            Destroy(GameObject.Find("Bowl1").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(11.83f, 5.7f, 0);
							GameObject.Find ("Factory").GetComponent<Factory> ().firstDoor ();
                        }
                    }
                }
            }
           
        }
        if (transform.name == "Bowl2") {
            if (GameObject.Find("Bowl2").transform.position.x > 14.51f) {
                if (GameObject.Find("Bowl2").transform.position.y > 5.67f) {
                    if (GameObject.Find("Bowl2").transform.position.x < 16.59f) {
                        if (GameObject.Find("Bowl2").transform.position.y < 6.59f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("Bowl2").GetComponent<Drag>());
                            Destroy(GameObject.Find("Bowl2").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(15.44f, 5.71f, 0);
							GameObject.Find ("Factory").GetComponent<Factory> ().secondDoor ();
                        }
                    }
                }
            }
        }
        // All four milk bottles share one window: x from 21.08 to 22.95 and y from -0.11 to 1.01.
        // Each lands at its own x near y -0.13. Example: MilkBottle2 released at (22.0, 0.5)
        // inside the window snaps to (21.49, -0.13).
        if (transform.name == "MilkBottle2") {
            if (GameObject.Find("MilkBottle2").transform.position.x > 21.08f) {
                if (GameObject.Find("MilkBottle2").transform.position.y > -0.11f) {
                    if (GameObject.Find("MilkBottle2").transform.position.x < 22.95f) {
                        if (GameObject.Find("MilkBottle2").transform.position.y <1.01f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkBottle2").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkBottle2").GetComponent<BoxCollider>());
                            // Unlike most other branches, the milk bottles set world position
                            // rather than localPosition when they snap.
                            gameObject.transform.position = new Vector3(21.49f, -0.13f, 0);
                            GameObject.Find("Factory").GetComponent<Factory>().milkSetbox();
                        }
                    }
                }
            }
        }
        // MilkBottle1 snaps to x 21.82 and calls milkSet1box, while MilkBottle2 above calls
        // milkSetbox.
        if (transform.name == "MilkBottle1") {
            if (GameObject.Find("MilkBottle1").transform.position.x > 21.08f) {
                if (GameObject.Find("MilkBottle1").transform.position.y > -0.11f) {
                    if (GameObject.Find("MilkBottle1").transform.position.x < 22.95f) {
                        if (GameObject.Find("MilkBottle1").transform.position.y < 1.01f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkBottle1").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkBottle1").GetComponent<BoxCollider>());
                            gameObject.transform.position = new Vector3(21.82f, -0.13f, 0);
                            GameObject.Find("Factory").GetComponent<Factory>().milkSet1box();
                        }
                    }
                }
            }
        }
        if (transform.name == "MilkBottle3") {
            if (GameObject.Find("MilkBottle3").transform.position.x > 21.08f) {
                if (GameObject.Find("MilkBottle3").transform.position.y > -0.11f) {
                    if (GameObject.Find("MilkBottle3").transform.position.x < 22.95f) {
                        if (GameObject.Find("MilkBottle3").transform.position.y < 1.01f) {
                            // MilkBottle3 and MilkBottle4 log "boxer" instead of "firstMIlk".
                            // Otherwise their steps match the other bottles.
                            Debug.Log("boxer");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkBottle3").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkBottle3").GetComponent<BoxCollider>());
                            gameObject.transform.position = new Vector3(22.2f, -0.13f, 0);
                            GameObject.Find("Factory").GetComponent<Factory>().milkSet3box();
                        }
                    }
                }
            }
        }
        if (transform.name == "MilkBottle4") {
            if (GameObject.Find("MilkBottle4").transform.position.x > 21.08f) {
                if (GameObject.Find("MilkBottle4").transform.position.y > -0.11f) {
                    if (GameObject.Find("MilkBottle4").transform.position.x < 22.95f) {
                        if (GameObject.Find("MilkBottle4").transform.position.y < 1.01f) {
                            Debug.Log("boxer");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkBottle4").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkBottle4").GetComponent<BoxCollider>());
                            // MilkBottle4 lands at y -0.14, slightly below the -0.13 used by the
                            // other three.
                            gameObject.transform.position = new Vector3(22.59f, -0.14f, 0);
                            GameObject.Find("Factory").GetComponent<Factory>().milkSet4box();
                        }
                    }
                }
            }
        }
        // All five milk boxes share one window: x from 27.07 to 31.01 and y from -0.67 to 2.37.
        // Each snaps to its own localPosition and calls its own Factory method.
        if (transform.name == "MilkBox5") {
            if (GameObject.Find("MilkBox5").transform.position.x > 27.07f) {
                if (GameObject.Find("MilkBox5").transform.position.y > -0.67f) {
                    if (GameObject.Find("MilkBox5").transform.position.x < 31.01f) {
                        if (GameObject.Find("MilkBox5").transform.position.y < 2.37f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkBox5").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkBox5").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(30.13f, 0.36f, 0);
                            GameObject.Find("Factory").GetComponent<Factory>().milk1box();
                        }
                    }
                }
            }
        }
        if (transform.name == "MilkBox4") {
            if (GameObject.Find("MilkBox4").transform.position.x > 27.07f) {
                if (GameObject.Find("MilkBox4").transform.position.y > -0.67f) {
                    if (GameObject.Find("MilkBox4").transform.position.x < 31.01f) {
                        if (GameObject.Find("MilkBox4").transform.position.y < 2.37f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkBox4").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkBox4").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(30.79f, 1.3f, 0);
                            GameObject.Find("Factory").GetComponent<Factory>().milk2box();
                        }
                    }
                }
            }
        }
        if (transform.name == "MilkBox3") {
            if (GameObject.Find("MilkBox3").transform.position.x > 27.07f) {
                if (GameObject.Find("MilkBox3").transform.position.y > -0.67f) {
                    if (GameObject.Find("MilkBox3").transform.position.x < 31.01f) {
                        if (GameObject.Find("MilkBox3").transform.position.y < 2.37f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkBox3").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkBox3").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(28.72f, 0.31f, 0);
                            GameObject.Find("Factory").GetComponent<Factory>().milk3box();
                        }
                    }
                }
            }
        }
        if (transform.name == "MilkBox2") {
            if (GameObject.Find("MilkBox2").transform.position.x > 27.07f) {
                if (GameObject.Find("MilkBox2").transform.position.y > -0.67f) {
                    if (GameObject.Find("MilkBox2").transform.position.x < 31.01f) {
                        if (GameObject.Find("MilkBox2").transform.position.y < 2.37f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkBox2").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkBox2").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(29.23f, 1.25f, 0);
                            // MilkBox2 calls milk2boxt and MilkBox4 calls milk2box. The names
                            // differ only by the trailing letter.
                            GameObject.Find("Factory").GetComponent<Factory>().milk2boxt();
                        }
                    }
                }
            }
        }
        if (transform.name == "MilkBox1") {
            if (GameObject.Find("MilkBox1").transform.position.x > 27.07f) {
                if (GameObject.Find("MilkBox1").transform.position.y > -0.67f) {
                    if (GameObject.Find("MilkBox1").transform.position.x < 31.01f) {
                        if (GameObject.Find("MilkBox1").transform.position.y < 2.37f) {
                            Debug.Log("firstMIlk");
                            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
                            Destroy(GameObject.Find("MilkBox1").GetComponent<Drag>());
                            Destroy(GameObject.Find("MilkBox1").GetComponent<BoxCollider>());
                            gameObject.transform.localPosition = new Vector3(27.35f, 0.314f, 0);
                            // MilkBox1 calls milk1boxt and MilkBox5 calls milk1box. These are the
                            // same pairing pattern as the two boxes above.
                            GameObject.Find("Factory").GetComponent<Factory>().milk1boxt();
                        }
                    }
                }
            }
        }

        // ActionMoveEvent fires on every drag frame, including the frame in which a snap removed
        // this component.
        if (ActionMoveEvent != null) {
            ActionMoveEvent();
        }
    }
    
	/// <summary>
	/// Release only reaches objects that have not snapped, because snapping removed both this
	/// component and the collider. Each piece is sent back to a fixed start spot. Pipes and bottles
	/// re-show and animate the arrow directly, and the other pieces delegate the arrow to
	/// Factory.downArrow.
	/// </summary>
	void OnMouseUp() {
        // Cursor visibility is restored on every release, whatever the object's name.
        Cursor.visible = true;
        if (transform.name=="MilkPipe1") {
            // Assigning a Vector2 to localPosition converts it to a Vector3 with z = 0, so the
            // pipe returns to its start spot on the z = 0 plane.
            gameObject.transform.localPosition =new Vector2( -1.96f, -1.84f);
            // Setting alpha back to 1 undoes the hiding done in OnMouseDown.
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
            // The arrow is placed first, because MoveTo animates from the current position. With a
            // linear ease and LoopType.loop, it travels from (-1.754, -1.665) to (-2.102, -0.651)
            // in 1 second, then jumps back to the start and repeats until OnMouseDown stops it.
            GameObject.Find("Arrow").transform.localPosition =new Vector2(-1.754f, -1.665f);
            iTween.MoveTo(GameObject.Find("Arrow"),iTween.Hash("x",-2.102f,"y",-0.651f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
        }
        if (transform.name == "MilkPipe2") {
            // The MilkPipe2 arrow loops from (-2.104643, -1.835202) to (-2.38, -0.77). Each pipe
            // has its own start and target pair.
            gameObject.transform.localPosition = new Vector2(-2.28f, -1.88f);
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Arrow").transform.localPosition =new Vector2(-2.104643f, -1.835202f);
            iTween.MoveTo(GameObject.Find("Arrow"), iTween.Hash("x", -2.38f, "y", -0.77f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }
        if (transform.name == "MilkPipe3") {
            // MilkPipe3 returns to (-2.67, -1.9) and restarts its own looping arrow run.
            gameObject.transform.localPosition = new Vector2(-2.67f, -1.9f);
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Arrow").transform.localPosition =new Vector2(-2.56f, -1.797f);
            iTween.MoveTo(GameObject.Find("Arrow"), iTween.Hash("x", -2.666f, "y", -0.711f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }
        if (transform.name == "MilkPipe4") {
            // MilkPipe4 returns to (-3.22, -1.92), and its arrow runs up and to the right toward
            // (-2.746, -0.572).
            gameObject.transform.localPosition = new Vector2(-3.22f, -1.92f);
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Arrow").transform.localPosition =new Vector2(-3.108f, -1.762f);
            iTween.MoveTo(GameObject.Find("Arrow"), iTween.Hash("x", -2.746f, "y", -0.572f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }
        if (transform.name == "Bottle1") {
            // All three bottles return to the same spot, (-6.5, -1.32), and restart the arrow from
            // the same point, (-6.19, -1.05). Only the arrow's target differs: x -9.84, -8.52 or
            // -6.83.
            gameObject.transform.localPosition = new Vector2(-6.5f, -1.32f);
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Arrow").transform.localPosition =new Vector2(-6.19f, -1.05f);
            iTween.MoveTo(GameObject.Find("Arrow"), iTween.Hash("x",-9.84f,"y",1.2f,"time",1f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
        }
        if (transform.name == "Bottle2") {
            gameObject.transform.localPosition = new Vector2(-6.5f, -1.32f);
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Arrow").transform.localPosition =new Vector2(-6.19f, -1.05f);
            iTween.MoveTo(GameObject.Find("Arrow"), iTween.Hash("x", -8.52f, "y", 1.12f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }
        if (transform.name == "Bottle3") {
            gameObject.transform.localPosition = new Vector2(-6.5f, -1.32f);
            GameObject.Find("Arrow").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            GameObject.Find("Arrow").transform.localPosition =new Vector2(-6.19f, -1.05f);
            iTween.MoveTo(GameObject.Find("Arrow"), iTween.Hash("x", -6.83f, "y", 1.22f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        }        
        // The bowl and milk branches do not touch the arrow sprite directly. They reset the piece
        // and pass a coordinate pair to Factory.downArrow. Both bowls return to the same start,
        // (10.05, 7.39), and use the same pair (9.95, 8.53).
        if (transform.name == "Bowl1") {            
            gameObject.transform.localPosition = new Vector2(10.05f,7.39f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(9.95f,8.53f);        
        }
        if (transform.name == "Bowl2") {
            gameObject.transform.localPosition = new Vector2(10.05f, 7.39f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(9.95f,8.53f);
        }
        // Each milk bottle returns to its own local x on the shared row y = 0.35. All four pass
        // the same downArrow pair, (20.12, 0.7).
        if (transform.name == "MilkBottle2") {
            gameObject.transform.localPosition = new Vector2(1.18f,0.35f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(20.12f,0.7f);
        }
        if (transform.name == "MilkBottle1") {
            gameObject.transform.localPosition = new Vector2(-0.82f,0.35f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(20.12f,0.7f);
        }
        if (transform.name == "MilkBottle3") {
            gameObject.transform.localPosition = new Vector2(-3.22f,0.35f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(20.12f,0.7f);
        }
        if (transform.name == "MilkBottle4") {
            gameObject.transform.localPosition = new Vector2(-5.21f,0.35f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(20.12f,0.7f);
        }
        // Each milk box returns to its own start, and the downArrow pair sits about 1.05 to 1.15
        // units above it. Example: MilkBox5 goes back to (24.51, -0.26) and passes (24.5, 0.81).
        if (transform.name == "MilkBox5") {
            gameObject.transform.localPosition = new Vector2(24.51f,-0.26f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(24.5f,0.81f);
        }
        if (transform.name == "MilkBox4") {
            gameObject.transform.localPosition = new Vector2(25.45f,-1.44f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(25.38f,-0.3f);
        }
        if (transform.name == "MilkBox3") {
            gameObject.transform.localPosition = new Vector2(23.72f,-0.2f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(23.72f,0.9f);
        }
        if (transform.name == "MilkBox2") {
            // MilkBox2 returns to (22, 0.1), and its arrow pair, (22.07, 1.25), is shifted
            // slightly in x from the start.
            gameObject.transform.localPosition = new Vector2(22f,0.1f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(22.07f,1.25f);
        }
        if (transform.name == "MilkBox1") {
            gameObject.transform.localPosition = new Vector2(21.96f,-1.06f);
            GameObject.Find("Factory").GetComponent<Factory>().downArrow(21.96f,-0.01f);
        }

        // ActionUpEvent fires after the reset and arrow handling. An object that snapped has lost
        // this component and so never raises it.
        if (ActionUpEvent != null) {
            ActionUpEvent();
        }
    }
}
