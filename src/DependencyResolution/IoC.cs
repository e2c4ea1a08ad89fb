/*
 * Builds the StructureMap container by scanning this assembly with default conventions, so an
 * interface IName resolves to class Name.
 */
using StructureMap;

namespace Bhv.Api.DependencyResolution
{
    public static class IoC
    {
        public static IContainer Initialize()
        {
            return new Container(c => c.Scan(scan =>
            {
                scan.Assembly(typeof(IoC).Assembly);
                scan.WithDefaultConventions();
            }));
        }
    }
}
