/*
 * Lets outside code veto a mesh deformation. RaiseBeforeDeform wraps the object and mesh in one
 * IntegrationArgs, passes it to every BeforeDeform subscriber, and returns whether Cancel is still
 * false. With no subscribers it simply returns true.
 */
using UnityEngine;

namespace Battlehub.Integration
{
    public delegate void IntegrationHandler(IntegrationArgs args);

    public class IntegrationArgs
    {
        public GameObject GameObject;
        public Mesh Mesh;
        public bool Cancel;

        public IntegrationArgs()
        {
        }

        public IntegrationArgs(GameObject gameObject)
        {
            GameObject = gameObject;
        }

        public IntegrationArgs(GameObject gameObject, Mesh mesh)
        {
            GameObject = gameObject;
            Mesh = mesh;
        }
    }

    public static class MeshDeformerIntegration
    {
        public static event IntegrationHandler BeforeDeform;

        public static bool RaiseBeforeDeform(GameObject gameObject, Mesh mesh)
        {
            if (BeforeDeform != null)
            {
                IntegrationArgs args = new IntegrationArgs(gameObject, mesh);
                BeforeDeform(args);
                // All handlers share this one args object, so the Cancel value left by the last
                // handler decides; true means go ahead.
                return !args.Cancel;
            }

            return true;
        }
    }
}
