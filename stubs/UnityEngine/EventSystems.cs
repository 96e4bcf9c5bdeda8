// Stand-in for the Unity engine: nothing is drawn, so no pointer is ever over a UI object.
namespace UnityEngine.EventSystems
{
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        public bool IsPointerOverGameObject(int pointerId) => false;
    }

    public class PhysicsRaycaster : Behaviour { }
}
