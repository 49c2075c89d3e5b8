namespace Shared.Formats.Panorama
{
}
