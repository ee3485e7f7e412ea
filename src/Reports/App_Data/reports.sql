-- The Order Confirmation Slip's database: PostgreSQL in place of the product's SQL Server.

-- The T-SQL that the page's own queries use: isnull(a, b) and + on text.
create function isnull(anyelement, anyelement) returns anyelement language sql immutable as 'select coalesce($1, $2)';
create operator + (leftarg = text, rightarg = text, function = textcat);

create table tbl_master_Exchange (exh_cntId text primary key, exh_shortName text);
create table tbl_master_companyExchange (exch_internalId int primary key, exch_compId text, exch_exchId text, exch_segmentId text, exch_membershipType text);
create table tbl_master_segment (seg_id int primary key, seg_name text);
-- Report definitions, read by GenericMethod: the stored procedure is column 3, the remarks column 4.
create table Master_FileDetail (FileDetail_Type text, FileDetail_ShortName text, FileDetail_Name text, FileDetail_SPName text, FileDetail_Remarks text);
create table Master_HeaderFooter (HeaderFooter_id int primary key, HeaderFooter_Content text);
create table tbl_master_branch (branch_id int primary key, branch_description text);
create table trans_branchgroupmembers (branchgroupmembers_branchgroupid int, branchgroupmembers_branchid int);
create table tbl_master_groupmaster (gpm_id int primary key, gpm_Description text, gpm_Type text);
create table tbl_master_contact (cnt_internalId text primary key, cnt_firstName text, cnt_branchid int, cnt_brokerId text);
create table tbl_trans_group (grp_contactId text, grp_groupMaster int);
create table trans_orders (ord_compId text, ord_segmentId int, ord_clientId text, ord_orderNo text, ord_time timestamp,
    ord_scrip text, ord_buySell text, ord_quantity int, ord_price numeric(12, 2));

-- The slip's rows: a company's orders on ToDate, or from FromDate to ToDate, of one segment or ALL, of the
-- clients (broker ids when Broker is BO) in the branches (GroupType BRANCH) or groups of a type chosen.
create function Report_OrderConfirmationSlip(Company text, segment text, FinYear text, ToDate text, MasterSegment text,
    GroupType text, GroupBranchId text, ClientsID text, Broker text, userbranchHierarchy text, UserSegID text, FromDate text)
returns table (client text, order_no text, order_time timestamp, scrip text, buy_sell text, quantity int, price numeric)
language sql stable as $$
select c.cnt_internalId || ' ' || c.cnt_firstName, o.ord_orderNo, o.ord_time, o.ord_scrip, o.ord_buySell, o.ord_quantity, o.ord_price
from trans_orders o join tbl_master_contact c on c.cnt_internalId = o.ord_clientId
where o.ord_compId = Company
  and (segment = 'ALL' or o.ord_segmentId::text = segment)
  and o.ord_time::date between coalesce(nullif(FromDate, ''), ToDate)::date and ToDate::date
  and case when GroupType = 'BRANCH'
      then c.cnt_branchid::text = any(string_to_array(case when GroupBranchId = 'ALL' then userbranchHierarchy else GroupBranchId end, ','))
      else exists (select 1 from tbl_trans_group g join tbl_master_groupmaster m on m.gpm_id = g.grp_groupMaster
          where g.grp_contactId = c.cnt_internalId and m.gpm_Type = GroupType
            and (GroupBranchId = 'ALL' or m.gpm_id::text = any(string_to_array(GroupBranchId, ','))))
      end
  and (ClientsID = 'ALL' or case when Broker = 'BO' then c.cnt_brokerId else c.cnt_internalId end = any(string_to_array(ClientsID, ',')))
order by c.cnt_internalId, o.ord_time
$$;

insert into Master_FileDetail values ('6', 'OCS', 'Order Confirmation Slip', 'Report_OrderConfirmationSlip', 'Orders confirmed to the client');

-- Sample rows.
insert into tbl_master_Exchange values ('EXN0000002', 'NSE'), ('EXB0000001', 'BSE');
insert into tbl_master_companyExchange values (1, 'COM0000001', 'EXN0000002', 'CM', null), (2, 'COM0000001', 'EXN0000002', 'FO', null);
insert into tbl_master_segment values (1, 'NSE-CM'), (2, 'NSE-FO');
insert into Master_HeaderFooter values (1, '  Sample Broking Ltd, Mumbai  '), (2, ' Subject to Mumbai jurisdiction ');
insert into tbl_master_branch values (1, 'Mumbai'), (2, 'Pune');
insert into trans_branchgroupmembers values (1, 1), (2, 2);
insert into tbl_master_groupmaster values (1, 'Mehta family', 'FAMILY'), (2, 'Rao family', 'FAMILY'), (3, 'Dealer desk', 'DEALER');
insert into tbl_master_contact values ('C1', 'Amit', 1, 'B1'), ('C2', 'Bina', 1, 'B2'), ('C3', 'Chetan', 2, 'B1'), ('C4', 'Deepa', 2, 'B2');
insert into tbl_trans_group values ('C1', 1), ('C2', 3), ('C3', 2), ('C4', 3);
insert into trans_orders values
    ('COM0000001', 1, 'C1', 'O1001', '2026-12-01 10:05', 'RELIANCE', 'B', 10, 2450.50),
    ('COM0000001', 1, 'C2', 'O1002', '2026-12-01 10:20', 'TCS', 'B', 3, 3900.00),
    ('COM0000001', 1, 'C3', 'O1003', '2026-12-01 11:00', 'HDFCBANK', 'S', 20, 1650.25),
    ('COM0000001', 1, 'C1', 'O1004', '2026-12-02 09:30', 'INFY', 'S', 5, 1510.00),
    ('COM0000001', 2, 'C4', 'O1005', '2026-12-02 13:45', 'SBIN', 'B', 100, 780.40),
    ('COM0000001', 1, 'C3', 'O1006', '2026-12-02 14:10', 'ITC', 'B', 50, 455.10);
