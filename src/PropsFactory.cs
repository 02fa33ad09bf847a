/// <summary>
/// Maps PropData.SerialNum to a prop handle: 1 extra time, 2 five coins, 3 auto-answer, 4 double
/// coins; any other number returns null.
/// </summary>
public class PropsFactory
{

		public PropsFactory()
		{
		}
		public static IPropHandle PropFactoryMethod(ARGameState state,PropData pd)
		{
				IPropHandle iph=null;
				switch(pd.SerialNum)
				{
						case 1:
								iph=new AddTimePropHandle(state,pd);
								break;
						case 2:
								iph=new FiveCoinsPropHandle(state,pd);
								break;
						case 3:
								iph=new AutoAnsPropHandle(state,pd);
								break;
						case 4:
								iph=new DoubleCoinsPropHandle(state,pd);
								break;
				}
				return iph;
		}
}
