/*
 * Builds image URLs for buildings and persons from the ImageUrl app setting plus a kind, an id and
 * a size.
 */
using System.Configuration;
using JALRIRIO.BHV.Core.Domain;

namespace Bhv.Api.Helpers
{
    public static class ImageHelper
    {
        public static string GenerateBuildingImageUrl(Building building, int size)
        {
            return GenerateImageUrl("buildings", building.Id, size);
        }

        public static string GeneratePersonImageUrl(BHVPerson person, int size)
        {
            return GenerateImageUrl("persons", person.Id, size);
        }

        private static string GenerateImageUrl(string kind, int id, int size)
        {
            // With ImageUrl set to base, building 3 at size 200 gives base/buildings/3?size=200. A
            // missing setting formats as empty, so the URL starts with "/".
            return string.Format("{0}/{1}/{2}?size={3}", ConfigurationManager.AppSettings["ImageUrl"], kind, id, size);
        }
    }
}
