/*
 * Toggles the score timer and player movement together from one private method.
 */
using UnityEngine;

public class StartUImsg : MonoBehaviour {
    public playerController pc;
    public scoreSystem ss;
    private void startuimsg()
    {
        ss.TimeStart();
        pc.IsMoveAble();
    }
}
