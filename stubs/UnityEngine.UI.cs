// Stands in for the Unity engine.
namespace UnityEngine.UI;
