/*
 * Registers one shared CosmicRayService and computes ray geometry. A contact point is placed on a
 * circle of the given radius. The spawn point is then offset from it by the given length along the
 * circle's tangent, to a side picked at random. RotateBy turns the unit radial direction by plus
 * or minus 90 degrees to get that tangent.
 */
using System;
using UnityEngine;
using Zenject;

namespace Zalvevex
{
    [CreateAssetMenu(menuName = "Installers/CosmicRayInstaller")]
    public class CosmicRayInstaller : ScriptableObjectInstaller
    {
        public override void InstallBindings()
        {
            Container.Bind<CosmicRayService>().AsSingle();
        }
    }
    
    public class CosmicRayService
    {
        public void CalculateRandomCosmicRay(float radius, float lenght,out Vector2 contactPoint, out Vector2 spawnPoint)
        {
            contactPoint = new Vector2(UnityEngine.Random.Range(-1, 1f), UnityEngine.Random.Range(-1, 1f))
                .normalized * radius;
            CalculateCosmicRayForContactPoint(contactPoint, lenght, out spawnPoint);
        }
        
        public void CalculateCosmicRayForContactPoint(Vector2 contactPoint, float lenght, out Vector2 spawnPoint)
        {
         
            var angle = 90f;
            // The integer overload excludes its upper bound, so this yields 0 or 1, flipping the
            // side half the time.
            if (UnityEngine.Random.Range(0, 2) == 0)
            {
                angle *= -1;
            }
            // For example, contact (3,0) and length 2 give direction (1,0), rotated to (0,1), so
            // the spawn is (3,2); with -90 degrees it is (3,-2).
            spawnPoint = contactPoint + RotateBy(contactPoint.normalized, angle) * lenght;
        }
        
        static Vector2 RotateBy(Vector2 v, float a, bool bUseRadians = false)
        {
            if (!bUseRadians)
            {
                a *= Mathf.Deg2Rad;
            }
            var cos = Math.Cos(a);
            var sin = Math.Sin(a);
            // This is the standard counterclockwise rotation, computed in double and cast back to
            // float.
            var x = v.x * cos - v.y * sin;
            var y = v.x * sin + v.y * cos;
            return new Vector2((float)x, (float)y);
        }
    }
}
