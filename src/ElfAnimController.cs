/*
 * Each method cross-fades this object's Animation component to one named elf clip, blending from
 * whatever clip is playing.
 */
using UnityEngine;

public class ElfAnimController : MonoBehaviour {
 
    void Animation_Idle()
    {
        animation.CrossFade("Elf Idle");
    }
 
    void Animation_Walk()
    {
        animation.CrossFade("Elf Walk");
    }
 
    void Animation_Run()
    {
        animation.CrossFade("Elf Run");
    }
 
    void Animation_Jump()
    {
        animation.CrossFade("Elf Jump");
    }
}
