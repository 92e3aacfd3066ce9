/*
 * A scenario whose open and close checks and actions simply pass through to the ScenarioContents
 * base. Its per-frame update does nothing, and its bias hooks only test flag bits. Its taste and
 * rate hooks return the constant 1.
 */
namespace gnosia
{
public partial class JinroNormalScenario : ScenarioContents
{

	/// <summary>
	/// Gives back exactly what base.CanOpen returns, because the if adds no condition of its own.
	/// </summary>
	public override bool CanOpen( ref GameData gd )
    {
        if( base.CanOpen( ref gd ) )
        {
            return true;
        }
        return false;
    }
	
	public override bool ShouldClose( ref GameData gd, ref GameData.scenarioData sd )
    {
        if( base.ShouldClose( ref gd, ref sd ) )
        {
            return true;
        }
        
        return false;
    }

	public override bool Open( ref GameData gd )
    {
        if( base.Open( ref gd ) )
        {
            return true;
        }
        return false;
    }

	public override void Close( ref GameData gd, ref GameData.scenarioData sd )
    {
        base.Close( ref gd, ref sd );
    }	
    
    public override void Myupdate( ref GameData gd, ref GameData.scenarioData sd )
    {        
    }
    
    public override void CalcBiasAllGame( ref GameData gd  )
    {
        // Bit 0x02 of this scenario's sce_ind_flg entry gates the scan. Bit (1 << chara id) of
        // sce_ind_charaFlg then selects characters; for example, id 3 tests mask 8.
        if( ( gd.baseData.sce_ind_flg[id] & 0x02 ) > 0 )
        {
            for( int i = 0; i < gd.baseData.totalNum; i++ )
            {
                if( ( gd.baseData.sce_ind_charaFlg[id] & ( 1 << gd.chara[i].id ) ) > 0 )
                {
                }
            }
        }
    }

    public override void CalcBias( ref GameData gd, ref GameData.scenarioData sd )
    {
        if(0 != (sd.flg & 1))
        {
        }
    }


    /// <summary>
    /// Returns 1 whatever the values of mainNum and tgtNum.
    /// </summary>
    public override float CalTaste( ref GameData gd, int mainNum, int tgtNum )
    {
        return 1;
    }


    /// <summary>
    /// Returns the constant 1 for every game and scenario state.
    /// </summary>
    public override float GetRate(  ref GameData gd, ref GameData.scenarioData sd )
    {
        return 1;
    }

}
}
