/*
 * Shows or hides the content of an image target as Vuforia tracking comes and goes. Start
 * registers this handler with the TrackableBehaviour on the same object, if there is one. A newly
 * found target plays the particle system, sets the Comecar flag on two animators, calls
 * anim.AnimacaoIcones and enables the child renderers and colliders. A lost target stops these,
 * calling anim.paratudo instead.
 */
using UnityEngine;


namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the ITrackableEventHandler interface.
    /// </summary>
    public class DefaultTrackableEventHandler : MonoBehaviour, ITrackableEventHandler
    {

        /// <summary>
        /// All four references must be set in the inspector, because both handlers use them
        /// directly. CaixaAnim and RacaoAnim also need an Animator component.
        /// </summary>
        public Narracao anim;
        public ParticleSystem Poft;

        public GameObject CaixaAnim;
        public GameObject RacaoAnim;

        #region PRIVATE_MEMBER_VARIABLES

        /// <summary>
        /// Set only in Start. If the object has no TrackableBehaviour this stays null and no
        /// callbacks are registered.
        /// </summary>
        private TrackableBehaviour mTrackableBehaviour;
        
        #endregion // PRIVATE_MEMBER_VARIABLES

        #region UNTIY_MONOBEHAVIOUR_METHODS

        void Start()
        {
            mTrackableBehaviour = GetComponent<TrackableBehaviour>();
            if (mTrackableBehaviour)
            {
                mTrackableBehaviour.RegisterTrackableEventHandler(this);
            }
        }

        #endregion // UNTIY_MONOBEHAVIOUR_METHODS


        #region PUBLIC_METHODS

        /// <summary>
        /// Implementation of the ITrackableEventHandler function called when the
        /// tracking state changes.
        /// </summary>
        public void OnTrackableStateChanged(
                                        TrackableBehaviour.Status previousStatus,
                                        TrackableBehaviour.Status newStatus)
        {
            // Any status that is not found runs the lost path. A change from one found status to
            // another is the same find, so the found path runs once.
            if (IsFound(newStatus))
            {
                // Example: DETECTED to TRACKED skips this, while a change from any non-found
                // status to TRACKED runs it.
                if (!IsFound(previousStatus))
                {
                    OnTrackingFound();
                }
            }
            else
            {
                OnTrackingLost();
            }
        }

        #endregion // PUBLIC_METHODS




        #region PRIVATE_METHODS

        // Only these three statuses count as found.
        private static bool IsFound(TrackableBehaviour.Status status)
        {
            return status == TrackableBehaviour.Status.DETECTED ||
                   status == TrackableBehaviour.Status.TRACKED ||
                   status == TrackableBehaviour.Status.EXTENDED_TRACKED;
        }

        private void OnTrackingFound()
        {
            Poft.Play();

            CaixaAnim.GetComponent<Animator>().SetBool("Comecar", true);
            RacaoAnim.GetComponent<Animator>().SetBool("Comecar", true);

            anim.AnimacaoIcones();

            // The true argument includes components on inactive children, and the search also
            // covers this object's own components.
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

            // Enable rendering:
            foreach (Renderer component in rendererComponents)
            {
                component.enabled = true;
            }
            
            // Enable colliders:
            foreach (Collider component in colliderComponents)
            {
                component.enabled = true;
            }
            
            // When this runs through the callback registered in Start, mTrackableBehaviour is
            // non-null.
            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " found");
        }
        
        private void OnTrackingLost()
        {
            anim.paratudo();
            Poft.Stop();

            CaixaAnim.GetComponent<Animator>().SetBool("Comecar", false);
            RacaoAnim.GetComponent<Animator>().SetBool("Comecar", false);

            // Only the components are disabled, not the objects, so scripts on the children keep
            // running while the target is lost.
            Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
            Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

            // Disable rendering:
            foreach (Renderer component in rendererComponents)
            {
                component.enabled = false;
            }
            
            // Disable colliders:
            foreach (Collider component in colliderComponents)
            {
                component.enabled = false;
            }
            
            Debug.Log("Trackable " + mTrackableBehaviour.TrackableName + " lost");
        }

        #endregion // PRIVATE_METHODS
    }
}
