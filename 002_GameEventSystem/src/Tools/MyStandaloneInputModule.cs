// SKELETON: to be written
using UnityEngine;

namespace Tools
{
    public class MyStandaloneInputModule
    {
        public static MyStandaloneInputModule Instatce { get; set; }
        public GameObject GetSelectedGameObject { get; set; }
    }
}
