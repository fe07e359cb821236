using UnityEngine;

public class FSMonExit : StateMachineBehaviour {
    public string[] OnExitMessages;

   // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
   override public void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        // Each name is sent up the animated object's hierarchy, in array order, whenever this
        // state exits.
        foreach (string message in OnExitMessages)
        {
            animator.gameObject.SendMessageUpwards(message);
        }
    }
}
