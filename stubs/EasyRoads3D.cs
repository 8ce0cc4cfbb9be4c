// Stand-in for the EasyRoads3D asset: the scripts name its namespace and call nothing in it.
namespace EasyRoads3D
{
}
