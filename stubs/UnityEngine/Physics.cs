// Stand-in for the Unity engine's 2D physics, written from the scripts' calls: gravity, swept
// boxes that stop flush, trigger enter and exit, and a raycast. It is not Unity's physics.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size;

        /// <summary>
        /// The bounds ignore the object's scale and rotation, and the collider has no offset,
        /// whereas Unity scales and turns the box with its transform.
        /// </summary>
        internal float Low(int Axis)
        {
            Vector3 Centre = transform.position;
            return Axis == 0 ? Centre.x - size.x / 2 : Centre.y - size.y / 2;
        }

        internal float High(int Axis)
        {
            Vector3 Centre = transform.position;
            return Axis == 0 ? Centre.x + size.x / 2 : Centre.y + size.y / 2;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        // Boxes that meet by no more than this do not overlap, so a body can rest on a tile.
        private const float Hair = 0.001f;
        private static HashSet<(BoxCollider2D, BoxCollider2D)> Touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

        private static List<BoxCollider2D> Boxes()
        {
            List<BoxCollider2D> Found = new List<BoxCollider2D>();
            foreach (GameObject Go in Engine.Objects)
            {
                foreach (Component Part in Go.Components)
                {
                    if (Part is BoxCollider2D Box && !Box.Destroyed)
                    {
                        Found.Add(Box);
                    }
                }
            }
            return Found;
        }

        private static bool Overlap(BoxCollider2D A, BoxCollider2D B, int Axis)
        {
            return System.Math.Min(A.High(Axis), B.High(Axis)) - System.Math.Max(A.Low(Axis), B.Low(Axis)) > Hair;
        }

        private static void Tree(GameObject Go, List<GameObject> Found)
        {
            Found.Add(Go);
            foreach (Transform Child in Go.transform.Children)
            {
                Tree(Child.gameObject, Found);
            }
        }

        internal static void Step()
        {
            List<BoxCollider2D> All = Boxes();
            HashSet<(BoxCollider2D, BoxCollider2D)> Now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            foreach (GameObject Go in Engine.Objects)
            {
                Rigidbody2D Body = Go.GetComponent<Rigidbody2D>();
                if (Body == null)
                {
                    continue;
                }
                List<GameObject> Hierarchy = new List<GameObject>();
                Tree(Body.gameObject, Hierarchy);
                List<BoxCollider2D> Own = All.FindAll(Other => Hierarchy.Contains(Other.gameObject));
                List<BoxCollider2D> Rest = All.FindAll(Other => !Hierarchy.Contains(Other.gameObject));

                // Gravity is fixed at 9.81 downward, with no gravity scale, mass or drag, whereas
                // Unity uses Physics2D.gravity times the body's gravityScale.
                Body.velocity.y -= 9.81f * Time.fixedDeltaTime;
                Body.velocity.x = Move(Body, Own, Rest, 0, Body.velocity.x);
                Body.velocity.y = Move(Body, Own, Rest, 1, Body.velocity.y);

                foreach (BoxCollider2D Mine in Own)
                {
                    foreach (BoxCollider2D Other in Rest)
                    {
                        if ((Mine.isTrigger || Other.isTrigger) && Overlap(Mine, Other, 0) && Overlap(Mine, Other, 1))
                        {
                            Now.Add((Mine, Other));
                        }
                    }
                }
            }
            HashSet<(BoxCollider2D, BoxCollider2D)> Before = Touching;
            Touching = Now;
            foreach ((BoxCollider2D, BoxCollider2D) Pair in Now)
            {
                if (!Before.Contains(Pair))
                {
                    Tell(Pair, "OnTriggerEnter2D");
                }
            }
            foreach ((BoxCollider2D, BoxCollider2D) Pair in Before)
            {
                if (!Now.Contains(Pair) && !Pair.Item1.Destroyed && !Pair.Item2.Destroyed)
                {
                    Tell(Pair, "OnTriggerExit2D");
                }
            }
        }

        private static void Tell((BoxCollider2D, BoxCollider2D) Pair, string Message)
        {
            foreach (Component Part in Pair.Item1.gameObject.Components.ToArray())
            {
                Engine.Send(Part, Message, Pair.Item2);
            }
            foreach (Component Part in Pair.Item2.gameObject.Components.ToArray())
            {
                Engine.Send(Part, Message, Pair.Item1);
            }
        }

        /// <summary>
        /// Moves the body along one axis until a solid box outside it blocks the way; a blocked
        /// axis ends flush and loses its velocity.
        /// </summary>
        private static float Move(Rigidbody2D Body, List<BoxCollider2D> Own, List<BoxCollider2D> Rest, int Axis, float Velocity)
        {
            float Distance = Velocity * Time.fixedDeltaTime;
            bool Blocked = false;
            foreach (BoxCollider2D Mine in Own)
            {
                foreach (BoxCollider2D Other in Rest)
                {
                    if (Mine.isTrigger || Other.isTrigger || !Overlap(Mine, Other, 1 - Axis))
                    {
                        continue;
                    }
                    if (Distance > 0 && Mine.High(Axis) <= Other.Low(Axis) + Hair && Other.Low(Axis) - Mine.High(Axis) < Distance)
                    {
                        Distance = Other.Low(Axis) - Mine.High(Axis);
                        Blocked = true;
                    }
                    else if (Distance < 0 && Mine.Low(Axis) >= Other.High(Axis) - Hair && Other.High(Axis) - Mine.Low(Axis) > Distance)
                    {
                        Distance = Other.High(Axis) - Mine.Low(Axis);
                        Blocked = true;
                    }
                }
            }
            Vector3 Position = Body.transform.position;
            if (Axis == 0)
            {
                Position.x += Distance;
            }
            else
            {
                Position.y += Distance;
            }
            Body.transform.position = Position;
            return Blocked ? 0 : Velocity;
        }

        /// <summary>
        /// The nearest box on a layer in the mask, triggers included, along the normalised direction
        /// within the distance; an origin inside a box hits it at once.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            float Length = (float)System.Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
            float[] From = { origin.x, origin.y };
            float[] Way = { Length > 0 ? direction.x / Length : 0, Length > 0 ? direction.y / Length : 0 };
            RaycastHit2D Hit = new RaycastHit2D();
            float Best = distance;
            foreach (BoxCollider2D Box in Boxes())
            {
                if ((layerMask & (1 << Box.gameObject.layer)) == 0)
                {
                    continue;
                }
                float Near = 0;
                float Far = distance;
                for (int Axis = 0; Axis < 2; Axis++)
                {
                    if (Way[Axis] == 0)
                    {
                        if (From[Axis] < Box.Low(Axis) || From[Axis] > Box.High(Axis))
                        {
                            Far = -1;
                        }
                        continue;
                    }
                    float Enter = (Box.Low(Axis) - From[Axis]) / Way[Axis];
                    float Leave = (Box.High(Axis) - From[Axis]) / Way[Axis];
                    Near = System.Math.Max(Near, System.Math.Min(Enter, Leave));
                    Far = System.Math.Min(Far, System.Math.Max(Enter, Leave));
                }
                if (Near <= Far && (Hit.collider is null || Near < Best))
                {
                    Best = Near;
                    Hit.collider = Box;
                }
            }
            return Hit;
        }
    }
}
