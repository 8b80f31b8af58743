/*
 * Collects page text separately for each of a set of rectangular regions. Regions are registered
 * up front. startPage builds one cropped layout per region, and textUnit hands every incoming unit
 * to every layout. endPage renders each layout in turn through one shared text handler and buffer,
 * storing each result by index and by name. The results describe the last finished page and are
 * cleared at the next startPage.
 */
using com.fenbebex.pdf.layout;
using java.io;
using java.lang;
using java.util;

namespace com.fenbebex.pdf
{
	public class RegionOutputTarget : OutputHandler
	{
		public RegionOutputTarget(bool visualLayout)
		{
			this.regions = new ArrayList();
			this.pageLayouts = new ArrayList();
			this.regionTextByName = new HashMap();
			this.regionTexts = new ArrayList();
			this.regionNames = new HashSet();
			this.textBuffer = new StringBuffer(1024);
			// Picks the visual or the plain text handler once; the no-argument constructor picks
			// visual.
			if (visualLayout)
			{
				VisualOutputTarget.InitializeStatics();
				this.textOutput = new VisualOutputTarget(this.textBuffer);
				return;
			}
			OutputTarget.InitializeStatics();
			this.textOutput = new OutputTarget(this.textBuffer);
		}

		public virtual void addRegion(float x, float y, float width, float height, string name)
		{
			// Width and height become corner coordinates: x=10, y=20, width=100, height=50 gives
			// (10,20)-(110,70). The index is the region count before this one is added.
			this.regions.add(new RegionRect(x, y, x + width, y + height, name, this.regions.size()));
			this.regionNames.add(name);
		}

		public RegionOutputTarget() : this(true)
		{
		}

		public virtual void addRegion(float x, float y, float width, float height)
		{
			this.addRegion(x, y, width, height, null);
		}

		public virtual string getRegionText(int index)
		{
			return (string)this.regionTexts.get(index);
		}

		public virtual string getRegionText(string name)
		{
			return (string)this.regionTextByName.get(name);
		}

		public virtual Set getRegionNames()
		{
			return Collections.unmodifiableSet(this.regionNames);
		}

		public virtual int getRegionCnt()
		{
			return this.regions.size();
		}

		public override void startPage(Page page)
		{
			this.pageLayouts.clear();
			this.regionTextByName.clear();
			this.regionTexts.clear();
			int num = 0;
			int num2 = this.regions.size();
			while (num < num2)
			{
				ArrayList arrayList = this.pageLayouts;
				CroppedLayout.InitializeTypes();
				// A region added after this call gets no layout until the next page starts.
				arrayList.add(new CroppedLayout((RegionRect)this.regions.get(num), page.getConfig(), ((AbstractPage)page).getMediaBox(), page.getCropBox(), null));
				num++;
			}
		}

		public override void textUnit(TextUnit textUnit)
		{
			int num = 0;
			int num2 = this.pageLayouts.size();
			while (num < num2)
			{
				((CroppedLayout)this.pageLayouts.get(num)).add((TextUnitImpl)textUnit);
				num++;
			}
		}

		public override void endPage(Page page)
		{
			int num = 0;
			int num2 = this.pageLayouts.size();
			while (num < num2)
			{
				CroppedLayout layout = (CroppedLayout)this.pageLayouts.get(num);
				// All regions share this buffer, so it is emptied before each layout writes into
				// it.
				this.textBuffer.delete(0, this.textBuffer.length());
				try
				{
					layout.pipe(this.textOutput);
				}
				catch (IOException)
				{
				}
				string text = this.textBuffer.toString();
				this.regionTexts.add(text);
				// Unnamed regions can be reached only by index. When two regions share a name, the
				// later one's text replaces the earlier one's.
				if (layout.Bounds.Name != null)
				{
					this.regionTextByName.put(layout.Bounds.Name, text);
				}
				num++;
			}
		}

		private ArrayList regions;

		private ArrayList pageLayouts;

		private HashMap regionTextByName;

		private ArrayList regionTexts;

		private HashSet regionNames;

		private StringBuffer textBuffer;

		private OutputHandler textOutput;
	}
}
