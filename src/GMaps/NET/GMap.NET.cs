namespace GMaps.NET
{

	using GMap.NET.WindowsForms;
	using GMap.NET;

	class WindowsForms
	{
	}
}
