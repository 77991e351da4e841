using UnityEngine;
using System.Collections;

/// <summary>
/// A person the goat can run into. Reports the hit as any prop does.
/// </summary>
public class HumanScript : ObjectScript {
}
