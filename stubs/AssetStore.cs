// Small replacements for asset-store code that the scripts use and that is not on these machines:
// the off-screen indicator manager, the standard first-person controller and the touch controls.
// Not the packages' own code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Greyman
{
    /// <summary>Keeps the targets it points at and prints each add and remove.</summary>
    public class OffScreenIndicatorManager : MonoBehaviour
    {
        public readonly List<Transform> targets = new List<Transform>();

        public void AddIndicator(Transform target, int indicatorID)
        {
            targets.Add(target);
            Console.WriteLine("Indicator " + indicatorID + " added at " + target.position);
        }

        public void RemoveIndicator(Transform target)
        {
            targets.Remove(target);
            Console.WriteLine("Indicator removed at " + target.position);
        }
    }
}

namespace UnityStandardAssets.Characters.FirstPerson
{
    public class FirstPersonController : MonoBehaviour
    {
    }
}

public class FixedJoystick : MonoBehaviour
{
}

public class FixedTouchField : MonoBehaviour
{
}
