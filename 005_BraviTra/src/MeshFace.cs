/*
 * Holds one triangular face as three vertex indices v1 to v3 and three indices t1 to t3. A t value
 * of -1 marks it unset, and the parameterless constructor fills v1 to v3 with int.MinValue.
 */
namespace BraviTra
{
	// helper class for mesh manipulation
	
	class MeshFace
	{
	    public int v1, v2, v3;
	    public int t1, t2, t3;
	 
	    public MeshFace()
	    {
	        v1 = int.MinValue;
	        v2 = int.MinValue;
	        v3 = int.MinValue;
	        t1 = -1;
	        t2 = -1;
	        t3 = -1;
	    }
	 
	    public MeshFace(int iv1, int iv2, int iv3)
	    {
	        v1 = iv1;
	        v2 = iv2;
	        v3 = iv3;
	        t1 = -1;
	        t2 = -1;
	        t3 = -1;
	    }
	 
	    public MeshFace(int iv1, int iv2, int iv3, int it1, int it2, int it3)
	    {
	        v1 = iv1;
	        v2 = iv2;
	        v3 = iv3;
	        t1 = it1;
	        t2 = it2;
	        t3 = it3;
	    }
    }
}
