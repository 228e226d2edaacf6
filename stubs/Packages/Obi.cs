// Stand-in for the Obi Fluid asset-store package (Obi), written for this project.
// The scripts only switch these components on and off; no fluid is simulated or drawn.
using UnityEngine;

namespace Obi
{
    public class ObiEmitterShapeDisk : MonoBehaviour
    {
    }

    public class ObiSimpleFluidRenderer : MonoBehaviour
    {
    }
}
