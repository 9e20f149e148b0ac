/*
 * Abstract base whose Start caches the Animator and Rigidbody that RequireComponent guarantees,
 * for subclasses that implement Trigger.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
[RequireComponent(typeof(Rigidbody))]
abstract class Actor : MonoBehaviour
{
    public string triggerName;
    
    protected Animator ani;
    protected Rigidbody rig;
    
    public abstract void Trigger();

    public void Start () 
    {
        this.ani = GetComponent< Animator >();
        this.rig = GetComponent< Rigidbody >();
    }
}
