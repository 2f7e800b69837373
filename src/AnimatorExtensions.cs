/*
 * Plays a state only when layer 0 isn't already in it, avoiding restarts.
 */
using UnityEngine;

public static class AnimatorExtensions {
    public static void goToStateIfNotAlreadyThere(this Animator self, int stateHash) {
        if (self.GetCurrentAnimatorStateInfo(0).nameHash != stateHash) {
            self.Play(stateHash);
        }
    }
}
